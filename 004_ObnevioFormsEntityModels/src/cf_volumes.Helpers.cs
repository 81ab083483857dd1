namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The attachment volumes: folders where attachments are stored. AddOrUpdate and DeleteVolume save at once.
    /// </summary>
    public partial class cf_volumes
    {
        public static List<cf_volumes> GetVolumes(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_volumes.OrderBy(v => v.volume_id).ToList();
        }

        public static cf_volumes GetVolume(IEntityContext appContext, int volumeId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_volumes.FirstOrDefault(v => v.volume_id == volumeId);
        }

        /// <summary>
        /// Stores a new volume (id 0) or the name and path of an existing one, and answers the stored row.
        /// </summary>
        public static cf_volumes AddOrUpdate(IEntityContext appContext, cf_volumes volume)
        {
            var stored = volume.volume_id == 0 ? null : GetVolume(appContext, volume.volume_id);
            if (stored == null)
            {
                stored = EntityModelHelper.GetEntityContext(appContext).cf_volumes.Add(new cf_volumes());
            }
            stored.volume_name = volume.volume_name;
            stored.volume_path = volume.volume_path;
            appContext.Commit();
            return stored;
        }

        public static void DeleteVolume(IEntityContext appContext, int volumeId)
        {
            var volume = GetVolume(appContext, volumeId);
            if (volume != null)
            {
                EntityModelHelper.GetEntityContext(appContext).cf_volumes.Remove(volume);
                appContext.Commit();
            }
        }

        /// <summary>
        /// Whether two paths name the same folder.
        /// </summary>
        public static bool CheckSameFolder(string path, string otherPath)
        {
            return string.Equals(NormalizeFolder(path), NormalizeFolder(otherPath), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether another volume's folder is the volume's folder, lies inside it or holds it.
        /// </summary>
        public static bool CheckSubFolder(IEntityContext appContext, cf_volumes volume)
        {
            string folder = NormalizeFolder(volume.volume_path) + Path.DirectorySeparatorChar;
            return GetVolumes(appContext).Where(v => v.volume_id != volume.volume_id).Select(v => NormalizeFolder(v.volume_path) + Path.DirectorySeparatorChar)
                .Any(other => other.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || folder.StartsWith(other, StringComparison.OrdinalIgnoreCase));
        }

        private static string NormalizeFolder(string path)
        {
            return Path.GetFullPath(path ?? string.Empty).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
    }
}

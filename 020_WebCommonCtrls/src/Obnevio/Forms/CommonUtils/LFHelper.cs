using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Helpers of the licence and of the save-to-repository jobs. Callers that name the import types alone import
    /// them with "using static".
    /// </summary>
    public class LFHelper
    {
        public static LFHelper Current { get; } = new LFHelper();

        private readonly IEntityContext _AppContext;

        public LFHelper()
        {
        }

        /// <summary>
        /// A helper that logs on behalf of the context of the job it saves for.
        /// </summary>
        public LFHelper(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        /// <summary>
        /// Whether the repository keeps a saved document's file extension in its name.
        /// </summary>
        public bool GetRetainFileExt(Session session)
        {
            return bool.TryParse(session.GetRepositorySetting("retainFileExtension"), out bool retain) && retain;
        }

        /// <summary>
        /// The extensions (without the dot) of the files that the repository turns into a document's pages.
        /// </summary>
        public List<string> GetImgConvertionExtensions(Session session)
        {
            return (session.GetRepositorySetting("imageConversionExtensions") ?? string.Empty)
                .Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim().TrimStart('.')).Where(e => e.Length > 0).ToList();
        }

        /// <summary>
        /// Stores the stream's text as the document's text pages.
        /// </summary>
        public void ImportTxt(DocumentInfo document, Stream stream)
        {
            document.WriteText(stream);
        }

        /// <summary>
        /// Saves the attachment as a new document of the name in the folder, with the attachment's file as its
        /// electronic file, and keeps the document's entry id on the attachment. An attachment whose file can't be
        /// read is logged and not saved: null.
        /// </summary>
        public DocumentInfo TryImportAttachment(Session session, cf_bp_attachment_data attachment, FolderInfo folder, string volume, string documentName, string ext, bool ignorePageError, out bool documentCheckedOut)
        {
            documentCheckedOut = false;
            Stream content;
            try
            {
                content = attachment.is_deleted ? null : AttachmentHelper.Instance.GetAttachment(attachment);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                FormsLoggingService.Current.HandleWarning(_AppContext, ex);
                content = null;
            }
            if (content == null)
            {
                FormsLoggingService.Current.LogWarning(_AppContext, "The attachment " + attachment.attachment_id + " (" + attachment.file_name + ") has no file to save to the repository.");
                return null;
            }
            using (content)
            {
                DocumentInfo document = CreateNewLFDocument(session, documentName, folder, false, volume, ext, GetRetainFileExt(session), out documentCheckedOut);
                ImportEFile(document, content, ext);
                attachment.lf_entry_id = document.Id;
                return document;
            }
        }

        /// <summary>
        /// Whom the valid licence is issued to; throws the licence errors when there is none.
        /// </summary>
        public string GetLFLicenseTo()
        {
            return License.LoadValidLicense().DocumentElement.GetAttribute("licensedTo");
        }

        /// <summary>
        /// The folder at the path (under the parent folder, else under the repository's root), creating the folders
        /// of the path that don't exist yet, in the volume given (else in their parent's).
        /// </summary>
        public FolderInfo TryGetFolderByPath(Session session, FolderInfo parentFolder, string path, string volume)
        {
            var folder = parentFolder ?? (FolderInfo)Entry.GetEntryInfo(@"\", session);
            foreach (var name in (path ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()))
            {
                var child = Entry.TryGetEntryInfo(folder.Path.TrimEnd('\\') + @"\" + name, session);
                if (child is FolderInfo childFolder)
                {
                    folder = childFolder;
                }
                else
                {
                    folder = folder.CreateFolder(name, volume);
                }
            }
            return folder;
        }

        /// <summary>
        /// A document for the save: with overwriteDoc, the document of that name in the folder, checked out until the
        /// save checks it in; else a new one (the repository numbers a name that the folder holds). The name takes
        /// the extension when addExtension says so.
        /// </summary>
        public DocumentInfo CreateNewLFDocument(Session session, string documentName, FolderInfo folder, bool overwriteDoc, string volume, string ext, bool addExtension, out bool documentCheckedOut)
        {
            string name = addExtension && !string.IsNullOrEmpty(ext) && !documentName.EndsWith(ext, StringComparison.OrdinalIgnoreCase) ? documentName + ext : documentName;
            documentCheckedOut = false;
            if (overwriteDoc && Entry.TryGetEntryInfo(folder.Path.TrimEnd('\\') + @"\" + name, session) is DocumentInfo existing)
            {
                existing.CheckOut();
                documentCheckedOut = true;
                return existing;
            }
            return folder.CreateDocument(name, volume);
        }

        /// <summary>
        /// Gives the entry the template (none when null) and the field values, and stores them.
        /// </summary>
        public void SetValueToTemplateField(EntryInfo entry, string template, FieldValueCollection values)
        {
            entry.TemplateName = string.IsNullOrEmpty(template) ? null : template;
            entry.SetFieldValues(values);
            entry.Save();
        }

        /// <summary>
        /// Imports the file that was made for the document as its electronic file; a save with no form imports none.
        /// </summary>
        public void TryImportDocument(DocumentInfo document, string fileName, TypeImport importType, bool ignorePageError)
        {
            if (importType == TypeImport.NO_FORM || string.IsNullOrEmpty(fileName))
            {
                return;
            }
            using (var stream = File.OpenRead(fileName))
            {
                ImportEFile(document, stream, Path.GetExtension(fileName));
            }
        }

        /// <summary>
        /// Stores the stream as the document's electronic file, of the extension given.
        /// </summary>
        public void ImportEFile(DocumentInfo document, Stream stream, string ext)
        {
            document.WriteElectronicFile(stream, ext);
        }

        /// <summary>
        /// The text of a language string (a repository display name: a JSON object of language tags and texts,
        /// {"en":"Total","de-CH":"Summe"}) in the current UI culture, else in its parent languages down to the invariant
        /// one (tag ""); null when the string is empty or holds none of them.
        /// </summary>
        public string DeserializeLangFromString(string langString)
        {
            if (string.IsNullOrEmpty(langString))
            {
                return null;
            }
            var texts = new Dictionary<string, string>(JsonConvert.DeserializeObject<Dictionary<string, string>>(langString), StringComparer.OrdinalIgnoreCase);
            for (var culture = CultureInfo.CurrentUICulture; ; culture = culture.Parent)
            {
                if (texts.TryGetValue(culture.Name, out string text))
                {
                    return text;
                }
                if (culture.Equals(CultureInfo.InvariantCulture))
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// What a document saved to the repository is made of.
        /// </summary>
        public enum TypeImport
        {
            NO_FORM,
            TIFF,
            PDF,
            EXCEL,
            CSV,
            Disk,
            EMAIL_INLINE_ACTION_HISTORY,
            EMAIL_INLINE_COMBINED
        }
    }
}

using System;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Reads the key from the EncryptionKey option, where the configuration site stores it.
    /// </summary>
    public static partial class LFEncryptionProvider
    {
        static partial void _LoadStoredKey(ref byte[] key)
        {
            using (var dbContext = new CymeTixEntities())
            {
                string base64Key = new OptionRepository(dbContext).GetFormsOptions(OptionKeys.EncryptionKey);
                if (!string.IsNullOrEmpty(base64Key))
                {
                    key = Convert.FromBase64String(base64Key);
                }
            }
        }
    }
}

/*
 * Converts repository field info into LfFieldDC through a delegate built once from the selection
 * list. For each property, GenerateConvertorFucntion chooses a step that copies the source value
 * or one that writes an empty default, and it chains those steps. Convert then runs the chain on a
 * fresh object. The display-name dictionary is read when each conversion runs, not when the chain
 * is built. SetDisplayNameDic may therefore come after generation, but it must come before Convert
 * to take effect.
 */
using FormsResource.Properties;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using Obnevio.RepositoryAccess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    public class LfFieldConvertor : ILFConvertor<IFieldInfo, LfFieldDC>
    {
        private Func<IFieldInfo, LfFieldDC> ConvertFieldInfoToFieldDCFunction;
        /// <summary>
        /// Optional map from a field id to a display name that takes precedence over every other
        /// source. When it is null, no overrides apply.
        /// </summary>
        private ConcurrentDictionary<int, string> displayNameDic;

        public LfFieldDC Convert(IFieldInfo lfInfo)
        {
            return ConvertFieldInfoToFieldDCFunction(lfInfo);
        }

        public void SetDisplayNameDic(ConcurrentDictionary<int, string> fieldDisplayNameDic)
        {
            this.displayNameDic = fieldDisplayNameDic;
        }

        /// <summary>
        /// Generate a convertor function that can convert IFieldInfo to LfFieldDC. Only the properties
        /// in elementsSelected are filled; all of them when elementsSelected is null.
        /// </summary>
        public void GenerateConvertorFucntion(string[] elementsSelected, Session conn)
        {
            var actionBuilder = new Action<IFieldInfo, LfFieldDC>((fi, fDC) => { return; });
            var selections = elementsSelected;
            var lfFieldDC = new LfFieldDC();
            if (selections == null || PropertyHelper.IsSelected(lfFieldDC, f => f.DisplayName, selections))
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) =>
                {
                    // The lookup order is: a dictionary entry wins; otherwise the plain name is
                    // used, possibly replaced by a localized name taken from the server.
                    if (displayNameDic != null
                        && displayNameDic.ContainsKey(fi.Id))
                    {
                        fDC.DisplayName = displayNameDic[fi.Id];
                    }
                    else
                    {
                        fDC.DisplayName = fi.Name;
                        // The property lookup runs only when the session reports a
                        // ServerVersionNumber of at least 1030. It adds two Field calls for each
                        // converted field that has no dictionary entry.
                        if (conn.ServerVersionNumber >= 1030)
                        {
                            Obnevio.RepositoryAccess.Field.GetExtendedProperties(conn);
                            var displayName = LFHelper.Current.DeserializeLangFromString(Obnevio.RepositoryAccess.Field.GetProperties(fi.Id, new List<string> { "LF:Name" }, conn));
                            // Example: a field named "Amount" with a stored name "Montant" gets
                            // FORMAT_FIELDTEMPLATE_DISPLAY_NAME applied to ("Montant", "Amount").
                            // A null result, or one equal to "Amount", leaves DisplayName as
                            // "Amount".
                            if (displayName != null && displayName != fi.Name)
                            {
                                fDC.DisplayName = String.Format(NoTranslate.FORMAT_FIELDTEMPLATE_DISPLAY_NAME, displayName, fi.Name);
                            }
                        }
                    }
                };
            }
            else
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.DisplayName = ""; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfFieldDC, f => f.Name, selections))
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.Name = fi.Name; };
            }
            else
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.Name = ""; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfFieldDC, f => f.ID, selections))
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.ID = fi.Id; };
            }
            else
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.ID = 0; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfFieldDC, f => f.HasEdit, selections))
            {
                // HasFlag with the combined value is true only when both the READONLY and the
                // READWRITE bits are set in the effective rights. Either one alone gives false.
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.HasEdit = fi.GetEffectiveRights().HasFlag(FieldRights.READONLY | FieldRights.READWRITE); };
            }
            else
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.HasEdit = false; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfFieldDC, f => f.Required, selections))
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.Required = fi.IsRequired; };
            }
            else
            {
                actionBuilder += (IFieldInfo fi, LfFieldDC fDC) => { fDC.Required = false; };
            }

            ConvertFieldInfoToFieldDCFunction = (IFieldInfo f) => { LfFieldDC fDC = new LfFieldDC(); actionBuilder(f, fDC); return fDC; };
        }
    }
}

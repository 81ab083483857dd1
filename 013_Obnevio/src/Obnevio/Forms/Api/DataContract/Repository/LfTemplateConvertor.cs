/*
 * Converts template info into LfTemplateDC, including the template's fields, which a nested field
 * converter converts. GenerateConvertorFucntion builds a chain of per-property steps once. Convert
 * runs that chain on a new object for each call, and it needs generation to have run first. Both
 * display-name dictionaries are read during conversion, so their setters may be called before or
 * after generation, as long as they come before Convert.
 */
using FormsResource.Properties;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using Obnevio.RepositoryAccess;
using System;
using System.Collections.Concurrent;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    public class LfTemplateConvertor : ILFConvertor<ITemplateInfo, LfTemplateDC>
    {
        private Func<ITemplateInfo, LfTemplateDC> ConvertTemplateInfoToTemplateDCFunction;
        /// <summary>
        /// Optional map from a template id to a display name that takes precedence over both the
        /// plain name and the localized lookup.
        /// </summary>
        private ConcurrentDictionary<int, string> templateDisplayNameDic;
        /// <summary>
        /// This dictionary is handed to the nested field converter on every template conversion, so
        /// its current value applies to each template's fields.
        /// </summary>
        private ConcurrentDictionary<int, string> fieldDisplayNameDic;

        public LfTemplateDC Convert(ITemplateInfo lfInfo)
        {
            return ConvertTemplateInfoToTemplateDCFunction(lfInfo);
        }

        public void SetFieldDisplayNameDic(ConcurrentDictionary<int, string> fieldDisplayNameDic)
        {
            this.fieldDisplayNameDic = fieldDisplayNameDic;
        }

        public void SetTemplateDisplayNameDic(ConcurrentDictionary<int, string> templateDisplayNameDic)
        {
            this.templateDisplayNameDic = templateDisplayNameDic;
        }

        /// <summary>
        /// Generate a convertor function that can convert ITemplateInfo to LfTemplateDC. Only the properties
        /// in elementsSelected are filled; all of them when elementsSelected is null.
        /// </summary>
        public void GenerateConvertorFucntion(ILFConvertorFactory factory, string[] elementsSelected, Session conn, bool accessRight)
        {
            var actionBuilder = new Action<ITemplateInfo, LfTemplateDC>((ti, tDC) => { return; });
            var selections = elementsSelected;
            var lfTemplateDC = new LfTemplateDC();
            if (selections == null || PropertyHelper.IsSelected(lfTemplateDC, f => f.DisplayName, selections))
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) =>
                {
                    if (templateDisplayNameDic != null
                        && templateDisplayNameDic.ContainsKey(ti.Id))
                    {
                        tDC.DisplayName = templateDisplayNameDic[ti.Id];
                    }
                    else
                    {
                        tDC.DisplayName = ti.Name;
                        // Only when ServerVersionNumber is at least 1030 is the template's stored
                        // localized name fetched. If it is non-null and differs from the name, it
                        // is combined with the name through FORMAT_FIELDTEMPLATE_DISPLAY_NAME.
                        if (conn.ServerVersionNumber >= 1030)
                        {
                            var displayName = LFHelper.Current.DeserializeLangFromString(Template.GetProperties(ti.Id, conn));
                            if (displayName != null && displayName != ti.Name)
                            {
                                tDC.DisplayName = String.Format(NoTranslate.FORMAT_FIELDTEMPLATE_DISPLAY_NAME, displayName, ti.Name);
                            }
                        }
                    }
                };
            }
            else
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) => { tDC.DisplayName = ""; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfTemplateDC, f => f.Name, selections))
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) => { tDC.Name = ti.Name; };
            }
            else
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) => { tDC.Name = ""; };
            }

            if (selections == null || PropertyHelper.IsSelected(lfTemplateDC, f => f.ID, selections))
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) => { tDC.ID = ti.Id; };
            }
            else
            {
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) => { tDC.ID = 0; };
            }

            // When Fields is not selected, no step is added. Fields then keeps whatever value a
            // new LfTemplateDC starts with, rather than receiving an empty default.
            if (selections == null || PropertyHelper.IsSelected(lfTemplateDC, f => f.Fields, selections))
            {
                // This converter is created once at generation and shared by every converted
                // template. It receives the same selection list, so the field properties are
                // filtered by that list too.
                var convertor = factory.CreateFieldConvertor(elementsSelected, conn);
                actionBuilder += (ITemplateInfo ti, LfTemplateDC tDC) =>
                {
                    // An existing list is kept; otherwise a new one is created.
                    if (tDC.Fields == null)
                    {
                        tDC.Fields = new LfFieldDCList();
                    }
                    convertor.SetDisplayNameDic(fieldDisplayNameDic);

                    foreach (IFieldInfo field in ti.Fields)
                    {
                        var fieldDC = convertor.Convert(field);
                        // Required is only ever raised, never cleared: a field that is not
                        // required on its own is marked required when the template requires it by
                        // name. For example, "Amount" with IsRequired false, in a template that
                        // requires "Amount", comes out with Required true. The check is wrapped in
                        // CommonUtility.IgnoreExceptions.
                        if (!fieldDC.Required)
                        {
                            CommonUtility.IgnoreExceptions(() =>
                            {
                                if (ti.IsFieldRequiredForTemplate(field.Name))
                                {
                                    fieldDC.Required = true;
                                }
                            });
                        }
                        tDC.Fields.Add(fieldDC);
                    }
                };
            }

            ConvertTemplateInfoToTemplateDCFunction = (ITemplateInfo t) => { LfTemplateDC templateDC = new LfTemplateDC(); actionBuilder(t, templateDC); return templateDC; };
        }
    }
}

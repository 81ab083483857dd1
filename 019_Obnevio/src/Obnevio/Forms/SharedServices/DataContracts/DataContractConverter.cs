/*
 * Converts request-side data-contract lists for fields, formulas, field rules and lookup rules
 * into the matching API data-contract types. Each conversion round-trips objects through Json.NET:
 * it serializes the source and deserializes into the target with nulls ignored, so a property
 * carries over only where its JSON name matches. Properties named differently are copied by hand
 * afterwards, and only the field conversion does that. The methods share no state, and each builds
 * its own serializer settings.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnevio.Forms.Api.DataContract;
    using Newtonsoft.Json;
    using global::SharedServices.DataContracts;

    public static class DataContractConverter
    {
        // FieldDC
        public static FieldList ConvertFieldDCList(FieldDCList fieldDCList)
        {
            // Ignoring nulls on both sides keeps null source values out of the JSON, so the target
            // keeps its own initial values instead of being set to null.
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            FieldList fieldList = new FieldList();
            foreach (FieldDC field in fieldDCList)
            {
                // Deserialize to Field and Add extra mapping
                Field trgField = JsonConvert.DeserializeObject<Field>(JsonConvert.SerializeObject(field, jsonSerializerSettings), jsonSerializerSettings);
                // Members whose names differ between FieldDC and Field are not carried by the JSON
                // pass, so they are set here. The nullable id and flags fall back to 0 and false,
                // so a null Id gives FieldId 0.
                trgField.FieldId = field.Id ?? 0;
                trgField.AttributeId = field.AttributeMapped;
                trgField.Cols = field.Columns;
                trgField.IsUseVal = field.UseValue ?? false;
                trgField.Length = field.CharacterLimit;
                trgField.IsAllowOther = field.AllowOther ?? false;
                trgField.DefaultValue = NormalizeDefaultValue(field);
                fieldList.Add(trgField);
            }

            return fieldList;

        }

        private static string NormalizeDefaultValue(FieldDC field)
        {
            // The literal "__NA" becomes an empty string; every other value, null included, passes
            // through unchanged.
            if (field.DefaultValue == "__NA")
            {
                return string.Empty;
            }
            return field.DefaultValue;
        }

        // FormulaDC
        public static Obnevio.Forms.Api.DataContract.FormulaList ConvertFormulaDCList(FormulaDCList formulaDCList)
        {
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            // The whole list is converted in one pass; a null input serializes to JSON null and
            // comes back as null.
            FormulaList fieldList = JsonConvert.DeserializeObject<FormulaList>(JsonConvert.SerializeObject(formulaDCList, jsonSerializerSettings), jsonSerializerSettings);

            return fieldList;

        }

        // FieldRuleDC
        public static Obnevio.Forms.Api.DataContract.RuleList ConvertFieldRuleDCList(FieldRuleDCList fieldRuleDC)
        {
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            RuleList ruleList = JsonConvert.DeserializeObject<RuleList>(JsonConvert.SerializeObject(fieldRuleDC, jsonSerializerSettings), jsonSerializerSettings);

            return ruleList;

        }

        // LookupRuleDC
        public static Obnevio.Forms.Api.DataContract.LookupRuleList ConvertLookupRuleDCList(LookupRuleDCList lookupRuleDCList)
        {
            Api.DataContract.LookupRuleList lookupRuleList = new Api.DataContract.LookupRuleList();
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            // Rules are converted one at a time and added in input order.
            foreach (LookupRuleDC lookupRule in lookupRuleDCList)
            {
                var trgLookupRule = JsonConvert.DeserializeObject<Api.DataContract.LookupRule>(JsonConvert.SerializeObject(lookupRule, jsonSerializerSettings), jsonSerializerSettings);
                lookupRuleList.Add(trgLookupRule);
            }

            return lookupRuleList;

        }

        /// <summary>
        /// Gathers the populated parent fields of every lookup rule and groups them by ParentField,
        /// or by FieldPopulated when ParentField is null; entries with neither are dropped. Each
        /// rule's PopulatedParentFieldList must be non-null for SelectMany. Example: A with
        /// ParentField 5, B with only FieldPopulated 5 and C with ParentField 7 give {5: [A, B], 7:
        /// [C]}.
        /// </summary>
        public static Dictionary<int, Api.DataContract.LookupPopulatedParentFieldList> ConvertLookupPopulatedParentFieldDCList(LookupRuleDCList lookupRuleDCList)
        {
            Dictionary<int, Api.DataContract.LookupPopulatedParentFieldList> lookupPopulatedParentFieldsBySelection = new Dictionary<int, LookupPopulatedParentFieldList>();
            JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            foreach (LookupPopulatedParentFieldDC lookupPopulatedParentField in lookupRuleDCList.SelectMany(l => l.PopulatedParentFieldList))
            {
                Api.DataContract.LookupPopulatedParentField trglookupPopulatedParentField = JsonConvert.DeserializeObject<Api.DataContract.LookupPopulatedParentField>(JsonConvert.SerializeObject(lookupPopulatedParentField, jsonSerializerSettings), jsonSerializerSettings);
                // The grouping key is read from the source object, not from the converted one.
                var field = lookupPopulatedParentField.ParentField ?? lookupPopulatedParentField.FieldPopulated;
                if (field != null)
                {
                    if (trglookupPopulatedParentField.ExternalColumn == null)
                    {
                        // Returned entries therefore never carry a null ExternalColumn.
                        trglookupPopulatedParentField.ExternalColumn = "";
                    }

                    // The first entry for a key starts a new list; later ones are appended,
                    // keeping input order.
                    if (lookupPopulatedParentFieldsBySelection.ContainsKey((int)field))
                    {
                        lookupPopulatedParentFieldsBySelection[(int)field].Add(trglookupPopulatedParentField);
                    }
                    else
                    {
                        Api.DataContract.LookupPopulatedParentFieldList list = new LookupPopulatedParentFieldList
                        {
                            trglookupPopulatedParentField
                        };
                        lookupPopulatedParentFieldsBySelection.Add((int)field, list);
                    }
                }
            }

            return lookupPopulatedParentFieldsBySelection;

        }


    }
}

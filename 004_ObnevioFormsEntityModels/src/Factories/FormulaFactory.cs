/*
 * Builds a formula from an expression, tied to either a form field or a dataset, and passes it
 * with the caller's member list to the parsing service before returning it. Operands reach a
 * formula through the two Add methods, and each call gives the formula a new empty set of ints.
 */
using System.Collections.Generic;
using Obnevio.Forms.EntityModels.Services;

namespace Obnevio.Forms.EntityModels.Factories
{
    /// <summary>
    /// Creates formulas and records their operands; the parsing service parses each new formula's expression and
    /// calls back here for every operand it meets.
    /// </summary>
    public class FormulaFactory : IFormulaFactory
    {
        public field_typed_formula CreateFieldTypedFormula(string expression, cf_fields populatedField, List<member> memberList, IFormulaParsingService formulaParsingService)
        {
            var fieldTypedFormula = formula.CreateFieldTypedFormula(expression, populatedField);
            // populatedField must not be null, since its form_id is read here; parsing finishes
            // before the return, so the caller gets a formula that is already parsed.
            formulaParsingService.ParseFieldTyped(populatedField.form_id, memberList, fieldTypedFormula);
            return fieldTypedFormula;
        }

        public dataset_typed_formula CreateDatasetTypedFormula(string expression, List<member> memberList, IFormulaParsingService formulaParsingService)
        {
            var datasetTypedFormula = formula.CreateDatasetTypedFormula(expression);
            formulaParsingService.ParseDatasetTyped(memberList, datasetTypedFormula);
            return datasetTypedFormula;
        }

        public void AddFieldTypedOperand(formula formula, cf_fields field)
        {
            formula.AddOrUpdateFieldTypedOperand(field, new HashSet<int>());
        }

        public void AddDataTypedOperand(formula formula, member memberRow, string xpath)
        {
            formula.AddOrUpdateDataTypedOperand(memberRow, xpath, new HashSet<int>());
        }

        public List<member> CreateNewMemberList()
        {
            // Returns a new empty list on each call, for the caller to fill and pass as
            // memberList.
            return new List<member>();
        }

        public void Dispose()
        {
        }
    }
}

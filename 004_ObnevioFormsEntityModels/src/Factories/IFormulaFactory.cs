using System;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels.Services;

namespace Obnevio.Forms.EntityModels.Factories
{
    /// <summary>
    /// A provider of a <see cref="formula"/> entity.
    /// </summary>
    public interface IFormulaFactory : IDisposable
    {
        /// <summary>
        /// Creates a field typed <see cref="formula"/> entity with operands specified in the formula expression.
        /// </summary>
        /// <param name="expression">The formula expression e.g. field1 + field2 </param>
        /// <param name="populatedField">The field which will be updated with the formula</param>
        /// <param name="memberList">List of members corresponding to the current instance of process</param>
        /// <param name="formulaParsingService">The formula parsing service to parse operands from expression</param>
        /// <returns>A <see cref="field_typed_formula"/> with <see cref="cf_fields"/> as operands.</returns>
        field_typed_formula CreateFieldTypedFormula(string expression, cf_fields populatedField, List<member> memberList, IFormulaParsingService formulaParsingService);

        /// <summary>
        /// Creates a dataset typed <see cref="formula"/> entity with operands specified in the formula expression.
        /// </summary>
        /// <param name="expression">The formula expression. e.g. S1.query('query1').field1 + S2.query('query2').field2</param>
        /// <param name="memberList">List of members corresponding to the current instance of process</param>
        /// <param name="formulaParsingService">The formula parsing service to parse operands from expression</param>
        /// <returns>A <see cref="dataset_typed_formula"/> with <see cref="data_query_fields"/> as operands.</returns>
        dataset_typed_formula CreateDatasetTypedFormula(string expression, List<member> memberList, IFormulaParsingService formulaParsingService);

        /// <summary>
        /// Adds specified <see cref="cf_fields"/> entity as an operand to <see cref="formula"/> entity, if operand is not already added.
        /// </summary>
        /// <param name="formula">The formula that operand will be added to</param>
        /// <param name="field">The field which will added as an operand to formula</param>
        void AddFieldTypedOperand(formula formula, cf_fields field);

        /// <summary>
        /// Adds specified <see cref="data_query_fields"/> entity as an operand to corresponding <see cref="formula"/> entity, if operand is not already added.
        /// Will add new <see cref="data_query"/> to member and save the entity if member doesn't have <see cref="data_query"/> matching name of provided <paramref name="memberRow"/>.
        /// </summary>
        /// <param name="formula">The dataset typed formula that operand will be added to</param>
        /// <param name="memberRow">The member that operand is from</param>
        /// <param name="xpath">The expression which represents the query field e.g. S4.query('query1').field1</param>
        void AddDataTypedOperand(formula formula, member memberRow, string xpath);

        /// <summary>
        /// Creates a list of new members associated with the current instance of the process
        /// </summary>
        /// <returns>Current list of members corresponding the the current instance of the process</returns>
        List<member> CreateNewMemberList();
    }
}

/*
 * Manages formulas and their operands. ObtainFieldFormulaIds gathers the formula ids a form uses
 * and clears the references from its fields. DeleteFieldFormulas removes formulas by id together
 * with their operands. Both turn off automatic change tracking while they work and turn it back on
 * before returning. All edits and deletions here, including the rewrite in UpdateDBFormulas, are
 * only staged and need a later SaveChanges by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class FormulaRepository : IFormulaRepository
    {
        private readonly IFormsEntities _dbContext;
        /// <summary>
        /// Function names that UpdateFormulaParsedExpression prefixes with an underscore wherever
        /// they follow a dot.
        /// </summary>
        private static readonly string[] formulaFuncs = { "CNUMBER", "CCB", "MEMB", "CDATE", "CRADIO", "CTEXT", "TFIELD", "CBMEM", "PLUS", "DCFIELD", "DFIELD", "NFIELD", "UNKNOWN", "CDROP", "CBFIELD", "AMP", "ANDA", "RFIELD", "DROPDOWN", "BN", "CCBM" };
        public FormulaRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }
            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }
        // Gets all formula ids used by the form with @formId
        public List<int> ObtainFieldFormulaIds(int formId)
        {
            _dbContext.DisableAutoChangeTrack();
            var formulaIdList = new List<int>();
            // The loaded fields stay tracked, so clearing field_typed_formula_id below is written
            // at the next save.
            var fieldsList = _dbContext.cf_fields.Where(f => f.form_id == formId).ToList();
            foreach (var field in fieldsList)
            {
                if (field.field_typed_formula_id != null)
                {
                    formulaIdList.Add((int)field.field_typed_formula_id);
                    field.field_typed_formula_id = null;
                }
            }
            // Adds the formulas whose field-typed operands name this form as trigger form. Union
            // also drops duplicates, so fields using 5 and 7 plus operands in 7 and 9 give 5, 7,
            // 9.
            var trigUsagesForFormula = _dbContext.formula_operands.OfType<Obnevio.Forms.EntityModels.field_typed_operand>().Where(op => op.trigger_form_id == formId).Select(op => op.formula_id);
            formulaIdList = formulaIdList.Union(trigUsagesForFormula).ToList();
            _dbContext.EnableAutoChangeTrack();
            return formulaIdList;
        }

        public void DeleteFieldFormulas(List<int> formulaIdList)
        {
            _dbContext.DisableAutoChangeTrack();
            foreach (var formulaId in formulaIdList)
            {
                // Looks in Local first so an already loaded formula is reused, because attaching a
                // second instance with the same key fails. Otherwise a stub carrying only the id
                // is attached, and an attach failure is rethrown as a logged
                // FormIdNotFoundException error.
                var formula = _dbContext.formulae.Local.FirstOrDefault(f => f.id == formulaId);

                if (formula == null)
                {
                    formula = new Obnevio.Forms.EntityModels.field_typed_formula { id = formulaId };
                    try
                    {
                        _dbContext.formulae.Attach(formula);
                    }
                    catch
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FormIdNotFoundException);
                    }
                }

                // Every operand of the formula is queried and removed before the formula itself is
                // removed.
                foreach (var opn in _dbContext.formula_operands.Where(fo => fo.formula_id == formulaId))
                {
                    _dbContext.formula_operands.Remove(opn);
                }
                _dbContext.formulae.Remove(formula);
            }
            _dbContext.EnableAutoChangeTrack();
        }
        public void UpdateDBFormulas()
        {
            // Loads every formula and rewrites its parsed_expression in memory; nothing is saved
            // here.
            _dbContext.formulae.ToList().ForEach(fml => fml.parsed_expression = UpdateFormulaParsedExpression(fml.parsed_expression));
        }
        /// <summary>
        /// Each listed name after a dot gains an underscore, so "x.CTEXT" becomes "x._CTEXT".
        /// Matching is by prefix, so the CCB step already turns ".CCBM" into "._CCBM". Running it
        /// again changes nothing, because "._" never matches a dot followed by a name. Null or
        /// empty input is returned as is.
        /// </summary>
        public static string UpdateFormulaParsedExpression(string formula)
        {
            if (!string.IsNullOrEmpty(formula))
            {
                for (int i = 0; i < formulaFuncs.Length; i++)
                {
                    formula = formula.Replace("." + formulaFuncs[i], "._" + formulaFuncs[i]);
                }
            }
            return formula;
        }
        public formula Find(object formulaId)
        {
            return _dbContext.formulae.FirstOrDefault(i=>i.id == (int)formulaId);
        }

        public IQueryable<formula> All
        {
            get { return _dbContext.formulae; }
        }

        public formula FindIncluding(object formulaId, params Expression<Func<formula, object>>[] includeProperties)
        {

            // SingleOrDefault returns null when nothing matches and throws if more than one
            // formula has the id.
            return _dbContext.AllIncluding(includeProperties).Where(f => f.id == (int)formulaId).SingleOrDefault();

        }

        public formula FindIncludingOptimized(object formulaId, params Expression<Func<formula, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(f => f.id == (int)formulaId).SingleOrDefault();
        }

        /// <summary>
        /// An unknown id is ignored. Unlike DeleteFieldFormulas, this removes only the formula
        /// entity and not its operands.
        /// </summary>
        public void Delete(object formulaId)
        {
            var formula = Find(formulaId);
            if (formula == null)
            {
                return;
            }
            _dbContext.formulae.Remove(formula);
        }

        public void InsertGraph(formula formulaGraph)
        {
            _dbContext.formulae.Add(formulaGraph);
        }

        public void InsertOrUpdate(formula formula)
        {
            // An id of 0 marks a new formula as Added. Any other id marks the whole entity
            // Modified.
            if (formula.id == 0)
            {
                _dbContext.Entry(formula).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(formula).State = System.Data.Entity.EntityState.Modified;
            }
        }

        public void Dispose()
        {
            
        }
    }
}

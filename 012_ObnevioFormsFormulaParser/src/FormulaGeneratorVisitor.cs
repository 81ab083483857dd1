using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using EntityModels_Factory = Obnevio.Forms.EntityModels.Factories;

namespace Obnevio.Forms.FormulaParser
{
    public class FormulaGeneratorVisitor : FormulaBaseVisitor<string>, IFormulaParsingService
    {
        private const string _EscapeChar = "'";

        public const string FunctionPrefix = "LF.f.";

        private const string _FuncParamError = "LF.f.FUNCPARAMCOUNT";
        private const string _VarNameError = "LF.f._UNKNOWNVAR";
        private const string _FuncNameError = "LF.f._UNKNOWNFUNC";

        private formula _Formula
        {
            get;
            set;
        }

        private int _FormId
        {
            get;
            set;
        }

        private List<member> _MemberList
        {
            get;
            set;
        }

        private EntityModels_Factory.IFormulaFactory _FormulaFactory
        {
            get;
            set;
        }

        private FunctionLibrary _FunctionLibrary
        {
            get;
            set;
        }

        private int _ExpressionOffset;

        public FormulaGeneratorVisitor(EntityModels_Factory.IFormulaFactory factory)
        {
            this._FormulaFactory = factory;
            this._FunctionLibrary = FunctionLibrary.Current;
        }

        public void ParseFieldTyped(int formId, List<member> memberList, field_typed_formula formula)
        {
            FormulaParser parser = new FormulaParser(new CommonTokenStream(new FormulaLexer(new AntlrInputStream(formula.expression))));
            parser.ErrorHandler = new BailErrorStrategy();

            this._Formula = formula;
            this._FormId = formId;
            this._ExpressionOffset = 0;
            this._MemberList = ((memberList == null) ? this._FormulaFactory.CreateNewMemberList() : memberList);
            try
            {
                IParseTree tree = parser.formula();
                this._Formula.parsed_expression = Visit(tree);
            }
            catch (ParseCanceledException ex)
            {
                if (ex.GetBaseException() is RecognitionException)
                {
                    // this error SHOULD be caught by the UI and alerted to the user
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.CALCULATED_FIELD_FORMULA_CANNOT_VALIDATE, this._Formula.expression);
                }
                else
                {
                    // this error should NOT normally be thrown - it is SYSTEM related
                    // this means that there is some error in visitors or elsewhere that is not being caught
                    // OR we are trying something beyond the scope of the particular grammar we are using 
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
                }
            }
            catch (CymeTixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
            }
        }

        public void ParseDatasetTyped(List<member> memberList, dataset_typed_formula formula)
        {
            FormulaParser parser = new FormulaParser(new CommonTokenStream(new FormulaLexer(new AntlrInputStream(formula.expression))));
            parser.ErrorHandler = new BailErrorStrategy();

            this._Formula = formula;
            this._FormId = -1;
            this._ExpressionOffset = 0;
            this._MemberList = ((memberList == null) ? this._FormulaFactory.CreateNewMemberList() : memberList);
            try
            {
                IParseTree tree = parser.formula();
                this._Formula.parsed_expression = Visit(tree);
            }
            catch (ParseCanceledException ex)
            {
                if (ex.GetBaseException() is RecognitionException)
                {
                    // this error SHOULD be caught by the UI and alerted to the user
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.CALCULATED_FIELD_FORMULA_CANNOT_VALIDATE, this._Formula.expression);
                }
                else
                {
                    // this error should NOT normally be thrown - it is SYSTEM related
                    // this means that there is some error in visitors or elsewhere that is not being caught
                    // OR we are trying something beyond the scope of the particular grammar we are using 
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
                }
            }
            catch (CymeTixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
            }
        }

        //------------------------//
        //        VISITORS        //
        //------------------------//
        public override string VisitFormula(FormulaParser.FormulaContext context)
        {
            if (context.expr() == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.CALCULATED_FIELD_FORMULA_CANNOT_VALIDATE, this._Formula.expression);
            }

            return Visit(context.expr());
        }

        public override string VisitExpr(FormulaParser.ExprContext context)
        {
            return Visit(context.andOrExpr());
        }

        public override string VisitAndOrExpr(FormulaParser.AndOrExprContext context)
        {
            string str = Visit(context._e[0]);
            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                if (context._op[i].Type == FormulaParser.AND)
                {
                    str = "LF.f.AND(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
                else //FormulaParser.OR
                {
                    str = "LF.f.OR(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
            }

            return str;
        }

        public override string VisitBoolExpr(FormulaParser.BoolExprContext context)
        {
            Dictionary<int, string> funcDict = new Dictionary<int, string>();
            funcDict.Add(FormulaParser.GT, "GT(");
            funcDict.Add(FormulaParser.GTE, "GTE(");
            funcDict.Add(FormulaParser.LT, "LT(");
            funcDict.Add(FormulaParser.LTE, "LTE(");
            funcDict.Add(FormulaParser.EQ, "EQ(");
            funcDict.Add(FormulaParser.NEQ, "NEQ(");

            string str = Visit(context._e[0]);
            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                //convert operator to function
                str = FunctionPrefix + funcDict[context._op[i].Type] + str + "," + Visit(context._e[i + 1]) + ")";
            }

            return str;
        }

        public override string VisitAddSub(FormulaParser.AddSubContext context)
        {
            string str = Visit(context._e[0]);
            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                if (context._op[i].Type == FormulaParser.MINUS)
                {
                    str = "LF.f.SUB(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
                else if (context._op[i].Type == FormulaParser.PLUS)
                {
                    str = "LF.f.ADD(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
            }

            return str;
        }

        public override string VisitStringExpr(FormulaParser.StringExprContext context)
        {
            string str = Visit(context._e[0]);
            for (int i = 1; i < context._e.Count; i++)
            {
                str = "LF.f._AMP(" + str + "," + Visit(context._e[i]) + ")";
            }

            return str;
        }

        public override string VisitMultExpr(FormulaParser.MultExprContext context)
        {
            string str = Visit(context._e[0]);
            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                if (context._op[i].Type == FormulaParser.MULT)
                {
                    str = "LF.f.MULT(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
                else if (context._op[i].Type == FormulaParser.DIV)
                {
                    str = "LF.f.DIV(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
                else if (context._op[i].Type == FormulaParser.MOD)
                {
                    str = "LF.f.MOD(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
                else //FormulaParser.IDIV
                {
                    str = "LF.f.IDIV(" + str + "," + Visit(context._e[i + 1]) + ")";
                }
            }

            return str;
        }

        public override string VisitExponent(FormulaParser.ExponentContext context)
        {
            return "LF.f.POWER(" + Visit(context.exponentExpr()) + "," + Visit(context.unaryExpr()) + ")";
        }

        public override string VisitUnaryExpression(FormulaParser.UnaryExpressionContext context)
        {
            return Visit(context.unaryExpr());
        }

        public override string VisitMinus(FormulaParser.MinusContext context)
        {
            return "LF.f.MINUS(" + Visit(context.operand()) + ")";
        }

        public override string VisitPlus(FormulaParser.PlusContext context)
        {
            return "LF.f._PLUS(" + Visit(context.operand()) + ")";
        }

        public override string VisitNot(FormulaParser.NotContext context)
        {
            return "LF.f.NOT(" + Visit(context.operand()) + ")";
        }

        public override string VisitOperandExpression(FormulaParser.OperandExpressionContext context)
        {
            return Visit(context.operand());
        }

        public override string VisitLiteralExpression(FormulaParser.LiteralExpressionContext context)
        {
            return Visit(context.literal());
        }

        public override string VisitFunctionExpression(FormulaParser.FunctionExpressionContext context)
        {
            return Visit(context.funcExpr());
        }

        public override string VisitVariable(FormulaParser.VariableContext context)
        {
            string realVarName = context.VAR().GetText().Replace(_EscapeChar, ""); // we need to dereference variables if they are referenced with escape chars

            var memb = (_MemberList.FirstOrDefault(m => m.name.Equals(realVarName, StringComparison.OrdinalIgnoreCase)));
            if (memb == null || memb.is_deleted)
            {
                return _UnknownVarReference(context.VAR().GetText());
            }

            // this is a member, so possibly set casing properly 
            _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, memb.name);

            var bps = memb.cf_bp_dataset.FirstOrDefault();
            var f = bps == null ? null : bps.cf_fields.FirstOrDefault(fl => fl.form_id == this._FormId);
            if (f != null)
            {
                //Field

                this._FormulaFactory.AddFieldTypedOperand(this._Formula, f);

                switch (memb.GetDataTypeString())
                {
                    case "datetime":
                        return "LF.f._DFIELD(" + f.field_id + ")";
                    case "time":
                        return "LF.f._TMFIELD(" + f.field_id + ")";
                    case "list":
                        if (f.type == "checkbox")
                        {
                            return _UnknownVarReference(context.VAR().GetText());
                        }
                        //assume NFIELD (available maybe in the future)
                        break;
                    case "text":
                        return "LF.f._TFIELD(" + f.field_id + ")";
                    case "float":
                    case "currency":
                        return "LF.f._NFIELD(" + f.field_id + ")";
                    default:
                        return _UnknownVarReference(context.VAR().GetText());
                }

                if (f.type == "radio")
                {
                    return "LF.f._RFIELD(" + f.field_id + ")";
                }
                else
                {
                    return "LF.f._DROPDOWN(" + f.field_id + ")";
                }
            }
            else
            {
                //Data
                //single data values are not arrays so if its a checkbox they have to give an index in order for it to work
                f = bps == null ? null : bps.cf_fields.FirstOrDefault();
                if (f != null && f.type == "checkbox")
                {
                    // unrecognized, checkboxes can only be expressed with either the field id or the member.index
                    return _UnknownVarReference(context.VAR().GetText());
                }

                this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.VAR().GetText());
                return "LF.f._MEMB(" + memb.id + ")";
            }
        }

        public override string VisitParens(FormulaParser.ParensContext context)
        {
            return Visit(context.andOrExpr());
        }

        public override string VisitNumber(FormulaParser.NumberContext context)
        {
            return "LF.f._BN('" + context.NUM().GetText() + "')";
        }

        public override string VisitString(FormulaParser.StringContext context)
        {
            return context.STR().GetText();
        }

        public override string VisitBoolean(FormulaParser.BooleanContext context)
        {
            string str = context.BOOL().GetText().ToLower();
            _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, (str == "true" ? "TRUE" : "FALSE"));
            return str;
        }

        public override string VisitFunction(FormulaParser.FunctionContext context)
        {
            string funcName = context.FUNC().GetText().TrimEnd('(').ToUpper();
            MethodInfo mi = _FunctionLibrary.GetFunction(funcName);
            if (mi == null)
            {
                return _FuncNameError + "('" + funcName + "')";
            }
            _Formula.expression = _Formula.expression.Substring(0, context.Start.StartIndex + _ExpressionOffset) + funcName + _Formula.expression.Substring(context.Start.StopIndex + _ExpressionOffset); // replaces whatever the function reference was with the real name
            string str = FunctionPrefix + funcName + "(";
            if (context._e.Count == 0)
            {
                // there's no need to check anything if we don't have any params. the function should work with 0 params
                str += ")";
                return str;
            }

            ParameterInfo[] pis = mi.GetParameters();
            var requiredParams = this._FunctionLibrary.GetRequiredParameterCount(pis);
            var maxParams = this._FunctionLibrary.GetMaxParameterCount(pis);
            int i = context._e.Count;

            if (mi.Name == "IF" && context._e.Count == 3)
            {
                // (expression ? trueValue : falseValue)
                return "(" + Visit(context._e[0]) + " ? " + Visit(context._e[1]) + " : " + Visit(context._e[2]) + ")";
            }

            foreach (var optionalParam in context._e)
            {
                string param = Visit(optionalParam);
                str += param + ",";

                if (param == "undefined")
                {
                    i--;
                }
            }

            if (mi.Name == "TODAY" || mi.Name == "ROW" || mi.Name == "COLUMN")
            {
                if (i != 0)
                {
                    return _FuncParamError + "('" + funcName + "'," + i + ",0,0)";
                }
            }
            else if (mi.Name == "SUMIFS")
            {
                if (i < 3 || i % 2 == 0)
                {
                    // --> SUMIFS must have odd # of params from 3 to max
                    return _FuncParamError + "('" + funcName + "'," + i + ",3,255)";
                }
            }
            else if (i < requiredParams || i > maxParams)
            {
                // check if an incorrect # of params are passed in
                return _FuncParamError + "('" + funcName + "'," + i + "," + requiredParams + "," + maxParams + ")";
            }

            str = str.Remove(str.Length - 1, 1) + ")";
            return str;
        }

        public override string VisitOptionalParam(FormulaParser.OptionalParamContext context)
        {
            if (context.andOrExpr() != null)
            {
                return Visit(context.andOrExpr());
            }

            return "undefined";
        }

        public override string VisitCollection(FormulaParser.CollectionContext context)
        {
            var collectionPieces = SplitReference(context.CVAL().GetText());

            // ==== collection[0] is a MEMBER
            var memb = (_MemberList.FirstOrDefault(m => m.name.Equals(collectionPieces[0], StringComparison.OrdinalIgnoreCase)));
            if (memb == null || memb.is_deleted)
            {
                return _UnknownVarReference(context.CVAL().GetText());
            }

            // at this point we know we have a mactching (non-deleted) member
            collectionPieces[0] = memb.name; // so now, since we know the name as expected/located in the database, we can re-assign it back into the collection

            // we're trying to resolve collectionPieces[0] (member) and collectionPieces[1] (field, dataset member, dataset)
            if (memb.GetPrimitiveType() == EntityModels.primitive_type.DATASET)
            {
                var bps = memb.cf_bp_dataset.FirstOrDefault();
                var f = bps == null ? null : bps.cf_fields.FirstOrDefault();
                if (f != null)
                {
                    //Field
                    if (f.type == "checkbox" || f.type == "radio")
                    {
                        // Check if the user provided checkbox f.value such as DS'.CheckBoxValue; if we don't have the choice already
                        // in the dataset we might not recognize it if the user provides dataset.choices[index], but at least we can
                        // resolve dataset'.other which is allowed despite the fact that it cannot be recognized in the members list
                        // a new field typed member to reference the field that we specifically need to cast into a bool array

                        int index = -1; // an index will be >= 0 if we found a matching choice
                        List<Dictionary<string, string>> fChoicesJSON = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Deserialize<List<Dictionary<string, string>>>(f.choices);
                        for (int j = 0; j < fChoicesJSON.Count; ++j)
                        {
                            var choice = fChoicesJSON[j].FirstOrDefault();
                            if (choice.Value.Equals(collectionPieces[1], StringComparison.OrdinalIgnoreCase))
                            {
                                index = j;
                                collectionPieces[1] = choice.Value;
                                break;
                            }
                        }

                        if (collectionPieces[1].Equals("other", StringComparison.OrdinalIgnoreCase) && index == -1)
                        {
                            collectionPieces[1] = "_other_data";
                        }

                        // 'checkbox' forms values can actually be an array of 1, so we will be able to use the index as given. This does allow member reference such 
                        // as Name.SpecificCheck resolved as Name.0 - which is still useful, but the actual members are backed by the same Name

                        var cfm = bps == null ? null : bps.cf_fields.Where(fl => fl.form_id == this._FormId).FirstOrDefault();
                        if (cfm != null)
                        {
                            // exact member type
                            if (index != -1)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1]);
                                this._FormulaFactory.AddFieldTypedOperand(this._Formula, cfm);
                                return "LF.f._CBFIELD(" + cfm.field_id + "," + index + ")";
                            }
                            else if (cfm.type == "checkbox" && (collectionPieces[1].Equals("_other_data", StringComparison.OrdinalIgnoreCase) || collectionPieces[1].Equals("_other", StringComparison.OrdinalIgnoreCase)) && cfm.IsOtherAllowed)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1].ToLower());
                                this._FormulaFactory.AddFieldTypedOperand(this._Formula, cfm);
                                return "LF.f._CBFIELD(" + cfm.field_id + "," + (collectionPieces[1].Equals("_other_data", StringComparison.OrdinalIgnoreCase) ? "-1" : "-2") + ")";
                            }
                        }
                        else
                        {
                            // type is a member defined data member
                            if (index != -1)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1]);
                                this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.CVAL().GetText());
                                return "LF.f._CBMEM(" + memb.id + ",'" + collectionPieces[1] + "')";
                            }
                            else if (f.type == "checkbox")
                            {
                                if (collectionPieces[1].Equals("_other_data", StringComparison.OrdinalIgnoreCase) || collectionPieces[1].Equals("_other", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (f.IsOtherAllowed)
                                    {
                                        _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1].ToLower());
                                        this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.CVAL().GetText());
                                        return "LF.f._CBMEM(" + memb.id + ",'" + collectionPieces[1].ToLower() + "')";
                                    }
                                }
                            }
                        }
                    }
                }

                // unresolved with other dataset attributes- the case for member[checkbox] would be matched an unresolved by an invalid attribute
                return _UnknownVarReference(context.CVAL().GetText());
            }
            else if (memb.GetPrimitiveType() == EntityModels.primitive_type.BP_ENTITY_INSTANCE
                && memb.entity_associated != null && memb.entity_associated.members != null)
            {
                //Dataset Member

                memb = memb.entity_associated.members.FirstOrDefault(m => m.name.Equals(collectionPieces[1], StringComparison.OrdinalIgnoreCase));
                if (memb == null || memb.is_deleted)
                {
                    return _UnknownVarReference(context.CVAL().GetText());
                }
                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], memb.name);

                var bps = memb.cf_bp_dataset.FirstOrDefault();
                var f = bps == null ? null : bps.cf_fields.Where(fl => fl.form_id == this._FormId).FirstOrDefault();
                if (f == null)
                {
                    //Data
                    //single data values are not arrays so if its a checkbox they have to give an index in order for it to work
                    f = bps == null ? null : bps.cf_fields.FirstOrDefault();
                    if (f != null && f.type == "checkbox")
                    {
                        return _UnknownVarReference(context.CVAL().GetText());
                    }

                    this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.CVAL().GetText());
                    return "LF.f._MEMB(" + memb.id + ")";
                }

                //Field
                this._FormulaFactory.AddFieldTypedOperand(this._Formula, f);

                var fType = memb.GetDataTypeString();
                switch (fType)
                {
                    case "list":
                        if (f.type == "checkbox")
                        {
                            return _UnknownVarReference(context.CVAL().GetText());
                        }
                        break;
                    //assume NFIELD (available maybe in the future)
                    case "datetime":
                        return "LF.f._CDATE(" + f.field_id + ")";
                    case "time":
                        return "LF.f._CTIME(" + f.field_id + ")";
                    case "currency":
                    case "float":
                        return "LF.f._CNUMBER(" + f.field_id + ")";
                    case "text":
                    default:
                        return "LF.f._CTEXT(" + f.field_id + ")";
                }

                if (f.type == "radio")
                {
                    return "LF.f._CRADIO(" + f.field_id + ")";
                }
                else
                {
                    return "LF.f._CDROP(" + f.field_id + ")";
                }
            }

            // if we've reached this point we have a reference that is neither a dataset with a valid subtype nor a
            // member with a valid subtype - the collection reference is bad and we can throw an exception:
            return _UnknownVarReference(context.CVAL().GetText());
        }

        public override string VisitDoubleComplex(FormulaParser.DoubleComplexContext context)
        {
            var collectionPieces = SplitReference(context.DCVAL().GetText());
            // ==== collection[0] is a MEMBER
            var memb = (_MemberList.FirstOrDefault(m => m.name.Equals(collectionPieces[0], StringComparison.OrdinalIgnoreCase)));

            // collection[0] member must exist, be a valid type, have an associated entity, and desired collection[1] must be a valid member of that entity
            // (collection must exist that is why we go all the way to grasp collection[1];
            if (memb == null || memb.is_deleted || memb.GetPrimitiveType() != EntityModels.primitive_type.BP_ENTITY_INSTANCE
                || memb.entity_associated == null || memb.entity_associated.members == null)
            {
                return _UnknownVarReference(context.DCVAL().GetText());
            }

            collectionPieces[0] = memb.name;
            memb = memb.entity_associated.members.FirstOrDefault(m => m.name.Equals(collectionPieces[1], StringComparison.OrdinalIgnoreCase));

            // collection[1] must exist and be a valid type (another dataset instance, or a dataset)
            if (memb == null || memb.is_deleted
                || memb.GetPrimitiveType() != EntityModels.primitive_type.BP_ENTITY_INSTANCE && memb.GetPrimitiveType() != EntityModels.primitive_type.DATASET)
            {
                return _UnknownVarReference(context.DCVAL().GetText());
            }

            collectionPieces[1] = memb.name;

            // check to see if collection[2] is a field
            if (memb.GetPrimitiveType() == EntityModels.primitive_type.DATASET)
            {
                var bps = memb.cf_bp_dataset.FirstOrDefault();
                var f = bps == null ? null : bps.cf_fields.FirstOrDefault();
                if (f != null)
                {
                    //Field
                    if (f.type == "checkbox" || f.type == "radio")
                    {
                        // Check if the user provided checkbox f.value such as DS'.CheckBoxValue; if we don't have the choice already
                        // in the dataset we might not recognize it if the user provides dataset.choices[index], but at least we can
                        // resolve dataset'.other which is allowed despite the fact that it cannot be recognized in the members list
                        // a new field typed member to reference the field that we specifically need to cast into a bool array

                        int index = -1; // an index will be >= 0 if we found a matching choice
                        List<Dictionary<string, string>> fChoicesJSON = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Deserialize<List<Dictionary<string, string>>>(f.choices);
                        for (int j = 0; j < fChoicesJSON.Count; ++j)
                        {
                            var choice = fChoicesJSON[j].FirstOrDefault();
                            if (choice.Value.Equals(collectionPieces[2], StringComparison.OrdinalIgnoreCase))
                            {
                                index = j;
                                collectionPieces[2] = choice.Value;
                                break;
                            }
                        }

                        if (collectionPieces[2].Equals("other", StringComparison.OrdinalIgnoreCase) && index == -1)
                        {
                            collectionPieces[2] = "_other_data";
                        }

                        // 'checkbox' forms values can actually be an array of 1, so we will be able to use the index as given. This does allow member reference such 
                        // as Name.SpecificCheck resolved as Name.0 - which is still useful, but the actual members are backed by the same Name

                        var cfm = bps == null ? null : bps.cf_fields.Where(fl => fl.form_id == this._FormId).FirstOrDefault();
                        if (cfm != null)
                        {
                            // exact member type
                            if (index != -1)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1], collectionPieces[2]);
                                this._FormulaFactory.AddFieldTypedOperand(this._Formula, cfm);
                                return "LF.f._CCB(" + cfm.field_id + "," + index + ")";
                            }
                            else if (cfm.type == "checkbox" && (collectionPieces[2].Equals("_other", StringComparison.OrdinalIgnoreCase) || collectionPieces[2].Equals("_other_data", StringComparison.OrdinalIgnoreCase)) && cfm.IsOtherAllowed)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1], collectionPieces[2]);
                                this._FormulaFactory.AddFieldTypedOperand(this._Formula, cfm);
                                return "LF.f._CCB(" + cfm.field_id + "," + (collectionPieces[2].Equals("_other_data", StringComparison.OrdinalIgnoreCase) ? "-1" : "-2") + ")";
                            }
                        }
                        else
                        {
                            // type is a member defined data member
                            if (index != -1)
                            {
                                _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1], collectionPieces[2]);
                                this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.DCVAL().GetText());
                                return "LF.f._CCBM(" + memb.id + ",'" + collectionPieces[2] + "')";
                            }
                            else if (f.type == "checkbox")
                            {
                                if (collectionPieces[2].Equals("_other", StringComparison.OrdinalIgnoreCase) || collectionPieces[2].Equals("_other_data", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (f.IsOtherAllowed)
                                    {
                                        _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1], collectionPieces[2]);
                                        this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.DCVAL().GetText());
                                        return "LF.f._CCBM(" + memb.id + "," + (collectionPieces[2].Equals("_other_data", StringComparison.OrdinalIgnoreCase) ? "-1" : "-2") + ")";
                                    }
                                }
                            }
                        }
                    }
                }

                // unresolved with other dataset attributes- the case for member[checkbox] would be matched an unresolved by an invalid attribute
                return _UnknownVarReference(context.DCVAL().GetText());
            }

            // member at this point
            memb = memb.entity_associated.members.FirstOrDefault(m => m.name.Equals(collectionPieces[2], StringComparison.OrdinalIgnoreCase));
            if (memb == null || memb.is_deleted)
            {
                return _UnknownVarReference(context.DCVAL().GetText());
            }

            _CorrectVariableReference(context.Start.StartIndex, context.Start.StopIndex, collectionPieces[0], collectionPieces[1], memb.name);

            var bps2 = memb.cf_bp_dataset.FirstOrDefault();
            var f2 = bps2 == null ? null : bps2.cf_fields.Where(fl => fl.form_id == this._FormId).FirstOrDefault();
            if (f2 == null)
            {
                //Data
                this._FormulaFactory.AddDataTypedOperand(this._Formula, memb, context.DCVAL().GetText());
                return "LF.f._MEMB(" + memb.id + ")";
            }

            //Field
            this._FormulaFactory.AddFieldTypedOperand(this._Formula, f2);

            return "LF.f._DCFIELD(" + f2.field_id + ")";
        }

        public override string VisitAttribute(FormulaParser.AttributeContext context)
        {
            return "LF.f.ATTRIBUTE(" + context.ATTR().GetText() + ")";
        }

        public override string VisitField(FormulaParser.FieldContext context)
        {
            return "LF.f.FIELD(" + context.FIELD().GetText() + ")";
        }

        public override string VisitArray(FormulaParser.ArrayContext context)
        {
            string str = "[";
            if (context._e.Count == 0)
            {
                str += "]";
                return str;
            }

            foreach (var expr in context._e)
            {
                str += Visit(expr) + ",";
            }

            str = str.Remove(str.Length - 1, 1) + "]";
            return str;
        }

        /// <summary>
        /// Method to modify capitalization of variable references.
        /// </summary>
        /// <param name="startIndex">Starting index of variable in the whole expression.</param>
        /// <param name="stopIndex">Ending index of variable in the whole expression.</param>
        /// <param name="namePieces">Components that make of the whole "name" of the variable. This could be simply "MemberName" or compound variables as in "BP.F.Member".</param>
        private void _CorrectVariableReference(int startIndex, int stopIndex, params string[] namePieces)
        {
            // the context provides the spot where we have a variable within the overall expression
            // BEFORE it the part of the expression is left unchanged; the variable is changed to match
            // the sought capitalization; and AFTER the part of the expression is left unchanged
            // when we're working on literal reference, i.e. 'MyMember.MyField.MemberArray[MemInt]'
            // (where we do our find/replace effectively), we shouldn't dereference the 
            // string in the literal array as it may contain apostrophes
            string replacement = string.Empty;
            foreach (var part in namePieces)
            {
                replacement += _EscapeVarName(part) + ".";
            }
            replacement = replacement.Substring(0, replacement.Length - 1);

            _Formula.expression = _Formula.expression.Substring(0, startIndex + _ExpressionOffset)
                + replacement
                + _Formula.expression.Substring(stopIndex + 1 + _ExpressionOffset);
            _ExpressionOffset += replacement.Length - (stopIndex - startIndex + 1);
        }

        /// <summary>
        /// Splits a collection reference into the names of its datasets and members.
        /// </summary>
        internal static string[] SplitReference(string reference)
        {
            var varPieceRe = new Regex(@"(?<=[^'])\.");

            // collectionPieces are the parts we identified within the collection f.e. Ship'To'.Address'.'City'
            // where "Ship'To'" is the first partial, "Address'.'City' are the rest
            // note that the regex patterns are effectively identifying the seperator dot (.) between datasets and members
            var collectionPieces = varPieceRe.Split(reference);
            for (int i = 0; i < collectionPieces.Length; ++i)
            {
                // left and right brackets are "escaped" when the datasetname/membername has a dot (.) or
                // apostrophe (') in it - remove these "escapes" now; these pieces correspond to the actual
                // names of datasets and members as needed for db queries
                collectionPieces[i] = collectionPieces[i].Replace(_EscapeChar, "");
            }
            return collectionPieces;
        }

        private static string _UnknownVarReference(string reference)
        {
            // the reference goes into a single-quoted string of the generated code: its escapes are quoted
            return _VarNameError + "('" + reference.Replace(_EscapeChar, "\\" + _EscapeChar) + "')";
        }

        private string _EscapeVarName(string variableName)
        {
            // names must be "escaped" in case the dataset/member name contains a dot (.); also escape minus/hyphen/dash needs to not be confused with 
            // subtraction operator. other characters that collide might try tokenizing as operators in the expression
            return variableName.Replace(".", _EscapeChar + ".").Replace("-", _EscapeChar + "-");
        }
    }
}

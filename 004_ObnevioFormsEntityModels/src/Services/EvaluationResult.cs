/*
 * Carries one evaluated expression value, tagged by Type, with one payload field per kind.
 * Strings, doubles, bools, dates and lists of results convert into it implicitly. Each conversion
 * sets only Type and the matching field, so the others keep their defaults: isSValConst,
 * FromVisitVariable and ConvertedBlanktoZero start false, and OVal starts null. Being a struct, it
 * is copied on assignment, while ArrayVal still refers to the same list.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Services
{
    public struct EvaluationResult
    {
        public EvalType Type;
        public double DVal;
        public bool BVal;
        public string SVal;
        public bool isSValConst;
        public DateTime DateVal;
        public List<EvaluationResult> ArrayVal;
        public object OVal;
        public bool FromVisitVariable;
        public bool ConvertedBlanktoZero;

        public static implicit operator EvaluationResult(string data)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.STRING,
                SVal = data
            };
            return result;
        }
        public static implicit operator EvaluationResult(double data)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.DOUBLE,
                DVal = data
            };
            return result;
        }
        public static implicit operator EvaluationResult(bool data)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.BOOL,
                BVal = data
            };
            return result;
        }
        public static implicit operator EvaluationResult(DateTime data)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.DATE,
                DateVal = data
            };
            return result;
        }
        /// <summary>
        /// Elements are themselves results, so one array can hold values of different kinds,
        /// including nested arrays.
        /// </summary>
        public static implicit operator EvaluationResult(List<EvaluationResult> data)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.ARRAY,
                ArrayVal = data
            };
            return result;
        }
    }
}

using System.Collections.Generic;
using QuataRen.TemplateXml;

namespace QuataRen.Engine
{
    /// <summary>
    /// The value of a condition's computing formula, worked out as a bookmark's (AnalyCalValue).
    /// </summary>
    internal static class ComputingCalculator
    {
        internal static string FillComputingResult(ConditionComputings computings)
        {
            List<string> values = new List<string>();
            foreach (ConditionComputing com in computings.ConditionComputingS)
            {
                // Datasource operands are read through DataSourceValue, all other types through
                // AnalyCalValue; one value is added per operand, so values keep the collection's
                // order.
                values.Add(com.ComputingValueType == ComputingValueType.Datasource
                    ? DataSourceValue.GetFieldValue(com)
                    : AnalyCalValue.GetOperandValue(com.ComputingValueType, com.ComputingText, com.ComputingParameter, com.ComputingBookmark, com.ComputingGlobalValue));
            }
            // Calculate gets the operator string and the values in operand order.
            return AnalyCalValue.Calculate(computings.OperatorString, values);
        }
    }
}

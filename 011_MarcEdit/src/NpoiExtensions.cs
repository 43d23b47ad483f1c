using System;
using NPOI.SS.UserModel;

public static class NpoiExtensions
{
    /// <summary>
    /// Returns display text for any cell type, and an empty string for a null cell. Formula cells
    /// are evaluated only when an evaluator is given; otherwise the formula text itself comes back.
    /// </summary>
    public static string GetFormattedCellValue(this ICell cell, IFormulaEvaluator eval = null)
    {
        if (cell == null)
            return string.Empty;

        switch (cell.CellType)
        {
            case CellType.String:
                try
                {
                    // If the rich-text value cannot be read, the code falls back to the plain
                    // string value.
                    return cell.RichStringCellValue.ToString();
                }
                catch
                {
                    return cell.StringCellValue;
                }

            case CellType.Numeric:
                if (DateUtil.IsCellDateFormatted(cell))
                {
                    if (cell.DateCellValue.HasValue)
                    {
                        var date = cell.DateCellValue.Value;

                        string formatString = cell.CellStyle
                                                  .GetDataFormatString();

                        // Lower-case 'm' means minutes in .NET format strings, so every 'm' is
                        // upper-cased to month. Time parts such as "h:mm" therefore also show
                        // months.
                        formatString = formatString.Replace('m', 'M');

                        return date.ToString(formatString);
                    }

                    return "";
                }
                else
                {
                    return cell.NumericCellValue.ToString();
                }

            case CellType.Boolean:
                return cell.BooleanCellValue ? "TRUE" : "FALSE";

            case CellType.Formula:
                if (eval != null)
                    return GetFormattedCellValue(eval.EvaluateInCell(cell));
                else
                    return cell.CellFormula;

            case CellType.Error:
                return FormulaError.ForInt(cell.ErrorCellValue).String;

            default:
                return string.Empty;
        }
    }
}

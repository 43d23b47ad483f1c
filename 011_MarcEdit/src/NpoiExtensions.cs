/*
 * Turns an NPOI cell into display text by its type: strings as stored, numbers with default
 * ToString, booleans as TRUE or FALSE, errors by their error text, and formulas as formula text
 * or, given an evaluator, by evaluating in place and formatting the result. Date-formatted numbers
 * use the cell's own format after MonthsToUpper adapts its month codes for .NET. The me_tabbed
 * NpoiExtensions class calls MonthsToUpper too.
 */
using System;
using NPOI.SS.UserModel;

public static class NpoiExtensions
{
    public static string GetFormattedCellValue(this ICell cell, IFormulaEvaluator eval = null)
    {
        if (cell == null)
            return string.Empty;

        switch (cell.CellType)
        {
            case CellType.String:
                try
                {
                    // If reading the rich text throws, the plain string value is used instead.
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

                        // Lower-case 'm' means minutes in .NET format strings, so every 'm' that
                        // is not next to an hour or second part is upper-cased to month.
                        formatString = MonthsToUpper(formatString);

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
                // EvaluateInCell writes the result into the cell itself, so the recursive call
                // sees a non-formula type and the workbook's cell is changed.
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

    /// <summary>
    /// Treats each run of 'm' as one unit and skips non-letters to find the nearest letters on each
    /// side: "m/d/yy h:mm" gives "M/d/yy h:mm", since the first run has no h before it or s after
    /// it, while the "mm" run follows h.
    /// </summary>
    internal static string MonthsToUpper(string format)
    {
        var chars = format.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            if (chars[i] != 'm') continue;
            int end = i;
            while (end + 1 < chars.Length && chars[end + 1] == 'm') end++;
            int p = i - 1;
            while (p >= 0 && !char.IsLetter(chars[p])) p--;
            int n = end + 1;
            while (n < chars.Length && !char.IsLetter(chars[n])) n++;
            bool minutes = (p >= 0 && char.ToLowerInvariant(chars[p]) == 'h')
                || (n < chars.Length && char.ToLowerInvariant(chars[n]) == 's');
            if (!minutes)
                for (int k = i; k <= end; k++) chars[k] = 'M';
            i = end;
        }
        return new string(chars);
    }
}

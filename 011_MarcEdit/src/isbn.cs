/*
 * Provides ISBN helpers with no shared state: GetISBN13 turns an ISBN-10 into an ISBN-13, and
 * TryValidate strips hyphens and checks a 10- or 13-character value by its check digit through the
 * private validators.
 */
using System;
using System.Linq;

namespace MarcEdit
{
    static class isbn
    {
        /// <summary>
        /// Keeps only the first nine characters, drops the old check digit, prefixes 978 and
        /// computes a fresh check digit. The first nine characters must be digits: a non-digit
        /// throws FormatException from Convert.ToInt32, and fewer than nine characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetISBN13(string ISBN)
        {
            string Final_isbn = "978" + ISBN.Substring(0, 9);
                        
            int Digit_1 = 0;
            int Digit_2 = 0;
            int Digit_3 = 0;
            int Digit_4 = 0;
            int Digit_5 = 0;
            int Digit_6 = 0;
            int Digit_7 = 0;
            int Digit_8 = 0;
            int Digit_9 = 0;
            int Digit_10 = 0;
            int Digit_11 = 0;
            int Digit_12 = 0;
            int Check_digit = 0;
            
            Digit_1 = Convert.ToInt32(Final_isbn.Substring(0, 1));
            Digit_2 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(1, 1))*3);
            Digit_3 = Convert.ToInt32(Final_isbn.Substring(2, 1));
            Digit_4 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(3, 1))*3);
            Digit_5 = Convert.ToInt32(Final_isbn.Substring(4, 1));
            Digit_6 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(5, 1))*3);
            Digit_7 = Convert.ToInt32(Final_isbn.Substring(6, 1));
            Digit_8 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(7, 1))*3);
            Digit_9 = Convert.ToInt32(Final_isbn.Substring(8, 1));
            Digit_10 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(9, 1))*3);
            Digit_11 = Convert.ToInt32(Final_isbn.Substring(10, 1));
            Digit_12 = Convert.ToInt32(Convert.ToInt32(Final_isbn.Substring(11, 1))*3);

            // Weights alternate 1 and 3 across the twelve digits. For 0306406152, 978030640615
            // gives 9+21+8+0+3+0+6+12+0+18+1+15 = 93; 93 % 10 = 3 and 10 - 3 = 7, so the result is
            // 9780306406157.
            Check_digit = 10 - ((Digit_1 + Digit_2 + Digit_3 + Digit_4 + Digit_5 + Digit_6 + Digit_7 + Digit_8 + Digit_9 + Digit_10 + Digit_11 + Digit_12)%10);
            // A sum that is a multiple of 10 would give 10 here; the check digit must be a single
            // digit, so it becomes 0.
            if (Check_digit == 10)
            {
                Check_digit = 0;
            }
            
            return Final_isbn + Check_digit.ToString();
        }
        /// <summary>
        /// Tries to validate the passed in value as an ISBN. Returns false for string.Empty and null values.
        /// Supports a trailing X and HYPHEN characters in the value.
        /// </summary>
        /// <param name="isbn">The value to check.</param>
        /// <returns>True if valid isbn, otherwise false.</returns>
        public static bool TryValidate(string isbn)
        {
            bool isValidIsbn = false;
            
            if (!string.IsNullOrEmpty(isbn))
            {
                // removing dashes
                if (isbn.Contains("-"))
                    isbn = isbn.Replace("-", "");

                // Any length other than 10 or 13 after hyphen removal is false; spaces and other
                // separators are not stripped, so "0 306 40615 2" fails.
                switch (isbn.Length)
                {
                    case 10:
                        isValidIsbn = IsValidIsbn10(isbn);
                        break;
                    case 13:
                        isValidIsbn = IsValidIsbn13(isbn);
                        break;
                }
            }
            
            return isValidIsbn;
        }
        /// <summary>
        /// Checks if the passed in string has a valid ISBN 10 format.
        /// </summary>
        /// <param name="isbn10">An ISBN 10 to check for validity.</param>
        /// <returns>True if valid, otherwise false.</returns>
        private static bool IsValidIsbn10(string isbn10)
        {
            bool retVal = false;
            
            if (!string.IsNullOrEmpty(isbn10))
            {
                // removing dashes
                if (isbn10.Contains("-"))
                    isbn10 = isbn10.Replace("-", "");

                // Only the first nine must be digits; the tenth may be a digit or 'X' and is
                // checked below. Only an uppercase 'X' matches, so a lowercase 'x' gives false.
                if (isbn10.Length != 10 || !isbn10.Take(9).All(c => c >= '0' && c <= '9'))
                    return false;

                char lastChar = isbn10[isbn10.Length - 1];
                int sum = 0;

                // clalculating the sum
                for (int i = 0; i < 9; i++)
                    sum += int.Parse(isbn10[i].ToString()) * (i + 1);

                // Weights are 1 to 9 by position. For 0306406152 the sum is 145 and 145 % 11 = 2,
                // matching the last digit 2. A checksum of 10 can only be matched by 'X'. The
                // TryParse below writes into sum, which no longer matters since checksum already
                // holds the result.
                int checksum = sum % 11;

                // match is made on the checksum and on the last character of the ISBN
                if (lastChar == 'X')
                    retVal = checksum == 10;
                else if (int.TryParse(lastChar.ToString(), out sum))
                    retVal = checksum == int.Parse(lastChar.ToString());
            }            
            
            return retVal;
        }

        private static bool IsValidIsbn13(string isbn13)
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(isbn13))
            {
                // removing dashes
                if (isbn13.Contains("-"))
                    isbn13 = isbn13.Replace("-", "");

                if (isbn13.Length != 13 || !isbn13.All(c => c >= '0' && c <= '9'))
                    return false;

                int sum = 0;

                // clalculating the sum
                for (int i = 0; i < 12; i++)
                    sum += int.Parse(isbn13[i].ToString()) * ((i % 2 == 1) ? 3 : 1);

                // Weights alternate 1 and 3 starting with 1 at the first digit. For 9780306406157
                // the sum is 93, the remainder 3 and the check digit 7, which equals the
                // thirteenth digit.
                int remainder = sum % 10;
                int checkDigit = 10 - remainder;
                
                if (checkDigit == 10)
                    checkDigit = 0;

                retVal = checkDigit == int.Parse(isbn13[12].ToString());
            }
            
            return retVal;
        }
    }
}

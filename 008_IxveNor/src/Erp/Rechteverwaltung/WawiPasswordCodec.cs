using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace IxveNor.Erp.Rechteverwaltung
{
	internal class WawiPasswordCodec
	{

		public const int MaxLength = 20;

		#region Codieren/Decodieren

		public static string Decode (string encodedText) {
			return encodedText != null ? WawiPasswordCodec.DecryptPassword(encodedText, MaxLength) : null;
		}

		public static string Encode (string decodedText) {
			return decodedText != null ? WawiPasswordCodec.EncryptPassword(decodedText, MaxLength) : null;
		}

		public static string GetReducedEncodedText (string encodedText) {
			return encodedText != null ? ReduceEncryptedPassword(encodedText, MaxLength) : null;
		}

		public static string ReduceEncryptedPassword (string password, int maxLength) {
			if (string.IsNullOrEmpty(password)) {
				return password;
			}

			// um die richtige Anzahl ermitteln zu können, muss das Zahlenzeichen an der vorgegebenen Anzahlposition decodiert werden
			//muss das Feld gekürzt werden?
			if (password.Length <= maxLength) {
				return password;
			}
			// decodiert den Codierten String: 'pwEncrypt'
			var ansitext = WawiPasswordCodec.AnsiHexToString(password);
			// ermittelt die Anzahl der reinen Zeichen (des ursprünglichen strings)
			var charcount = ansitext[maxLength] - (31 - maxLength);
			// kürzt den Codierten String auf: '2 * Anzahl' (à 2 Zeichen)
			password = password.Remove(2 * charcount);
			return password;
		}

		#endregion

		private static string AnsiHexToString (string sourceString) {
			var outputstring = string.Empty;
			for (var index = 0; index < sourceString.Length; ++index) {
				if (index % 2 == 0) {
					var numlist = new List<byte>() { (byte)WawiPasswordCodec.Hex2Dec(sourceString.Substring(index, 2)) };
					outputstring += Crypt32.Ansi.GetString(numlist.ToArray());
				}
			}
			return outputstring;
		}

		private static string AnsiStringToHex (byte[] sourceString) {
			var outputstring = string.Empty;
			foreach (var ascii in sourceString) {
				outputstring += ascii.ToString("X2");
			}
			return outputstring;
		}

		public static string DecryptPassword (string password, int maxLength) {
			if (string.IsNullOrEmpty(password)) {
				return null;
			}
			var emptyPosition = maxLength;
			var resultString = password;

			//muss der String decodiert werden?
			if (password.Length > maxLength) {
				// Decodiert den Codierten String (Char[])
				resultString = WawiPasswordCodec.AnsiHexToString(resultString);
				// ermittelt die Länge des ChiffrePasswords (an der 21. Position steht die Länge)
				var charcount = resultString[emptyPosition] - (31 - maxLength);

				//decryptiert den CodierungsString und decodiert ihn wieder zurück in einen char-array
				resultString = Crypt32.Decrypt(Crypt32.Ansi.GetBytes(resultString), Crypt32.Startkey, Crypt32.Multkey, Crypt32.Addkey);
				// kürzt den String auf die tatsächlich richtige Länge
				resultString = resultString.Substring(0, charcount);
			}
			return resultString;
		}

		public static string EncryptPassword (string password, int maxLength) {
			var resultString = password;

			//ermitteln der Stringlänge
			var charCount = password.Length;
			//Überprüfung ob Passwort legale Anfang/Ende hat
			if (charCount == 0 || charCount > maxLength) {
				return null;
			}

			// FULLENGTH (mind.20 Zeichen) Zeichen generieren, an die Vorhandenen wird eine Zufällige Zeichenkette angehangen
			var rand = new Random();
			var password1 = new StringBuilder(resultString);

			//Zufällige (32 - 255) angehängt bis 20 Lang
			while (password1.Length < maxLength) {
				password1.Append(Convert.ToChar((byte)(rand.Next(224) + 32)).ToString(CultureInfo.InvariantCulture));
			}

			resultString = password1.ToString();
			//Stringcodierung read only
			resultString = Crypt32.Encrypt(resultString, Crypt32.Startkey, Crypt32.Multkey, Crypt32.Addkey);

			// die Anzahl der echten Zeichen wird als (charCount + 31 - FULLENGTH) codiert an die 21. Position angehängt
			resultString += ((char)(charCount + (31 - maxLength))).ToString();
			// String wird in lesbare Chars gewandelt
			resultString = WawiPasswordCodec.AnsiStringToHex(Crypt32.Ansi.GetBytes(resultString));
			return resultString;
		}

		private static int Hex2Dec (string s) {
			var result = 0;
			var count = 0;
			while (count < s.Length) {
				result = (result * 16) + WawiPasswordCodec.HexChar(s[count]);
				count++;
			}
			return result;
		}

		private static int HexChar (char c) {
			var tester = c.ToString(CultureInfo.CurrentCulture);
			const char numStart = '0';
			const char lowerHexStart = 'a';
			const char upperHexStart = 'A';

			var result = 0;

			if (Regex.IsMatch(tester, "[0-9]")) {
				result = c - numStart;
			}

			if (Regex.IsMatch(tester, "[a-f]")) {
				result = c - lowerHexStart + 10;
			}

			if (Regex.IsMatch(tester, "[A-F]")) {
				result = c - upperHexStart + 10;
			}

			return result;
		}
	}
}

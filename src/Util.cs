/*
 * Extension helpers: isEmpty checks a node stack's count, and matches reports whether a
 * case-insensitive regex occurs in the string.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public static class Util {
		public static bool isEmpty(this Stack<Node> stack) {

			return stack.Count == 0;

		}

		public static bool matches(this string pOriginal, string pParameter) {

			// A match anywhere counts, so the pattern need not cover the whole string.
			MatchCollection match = Regex.Matches(pOriginal, pParameter, RegexOptions.IgnoreCase);

			return match.Count != 0;

		}
}

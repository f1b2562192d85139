/*
 * Builds display text from integers: JComma inserts a decimal point at a digit position, and
 * JClass turns a class code into a year-and-group label.
 */
using UnityEngine;
using java.lang;

namespace form
{
public partial class GameForm : MyFormBase {
	public string JComma(int iJG, int TPos) {
		System.Text.StringBuilder jsb = new System.Text.StringBuilder(JString.ValueOf(iJG));
		jsb.Insert(TPos, ".");
		return jsb.ToString();
	}

	internal static string JClass(int TClass) {
		return JClass(TClass, 0);
	}

	internal static string JClass(int TClass, int TMode) {
		if (TClass == 0) {
			return MyFormBase.LT("無所属");
		}
		if (TMode == 0) {
			// The tens digit is the year minus one and the ones digit is the group, so code 23
			// gives year 3, group 3.
			return MyFormBase.LT("<0>年<1>組", TClass / 10 + 1 + "\t" + TClass % 10);
		}
		return MyFormBase.LT("<0>年生", TClass / 10 + 1);
	}
}
}

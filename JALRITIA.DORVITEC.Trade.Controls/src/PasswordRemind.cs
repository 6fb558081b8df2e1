/*
 * Lists password reminder intervals, from daily up to yearly, numbered in order from 0 to 13.
 */
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls
{
	enum PasswordRemind
	{
		PerDay = 0,
		TwoDay = 1,
		ThreeDay = 2,
		FourDay = 3,
		PerWeek = 4,
		TwoWeek = 5,
		ThreeWeek = 6,
		PerMonth = 7,
		TwoMonth = 8,
		ThreeMonth = 9,
		FourMonth = 10,
		FiveMonth = 11,
		HalfYear = 12,
		PerYear = 13
	}
}

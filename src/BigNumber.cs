/*
 * Wraps a double as the gold amount, with arithmetic and comparisons done on the wrapped value.
 * The implicit conversion from double lets each operator return a plain double result. GM saves
 * the value with invariant culture, so Parse reads it back whatever the current culture is.
 */
using System.Globalization;

/// <summary>
/// A gold amount. Shown with ToString() in "N0" form; saved and loaded with Parse.
/// </summary>
public struct BigNumber
{
	public double value;

	public BigNumber(double value)
	{
		this.value = value;
	}

	/// <summary>
	/// Lets literals and double results convert silently, e.g. BigNumber gold = 25;
	/// </summary>
	public static implicit operator BigNumber(double value)
	{
		return new BigNumber(value);
	}

	public static explicit operator float(BigNumber number)
	{
		return (float)number.value;
	}

	public static BigNumber operator +(BigNumber a, BigNumber b)
	{
		return a.value + b.value;
	}

	public static BigNumber operator -(BigNumber a, BigNumber b)
	{
		return a.value - b.value;
	}

	public static BigNumber operator *(BigNumber a, BigNumber b)
	{
		return a.value * b.value;
	}

	public static bool operator <(BigNumber a, BigNumber b)
	{
		return a.value < b.value;
	}

	public static bool operator >(BigNumber a, BigNumber b)
	{
		return a.value > b.value;
	}

	public static bool operator <=(BigNumber a, BigNumber b)
	{
		return a.value <= b.value;
	}

	public static bool operator >=(BigNumber a, BigNumber b)
	{
		return a.value >= b.value;
	}

	public override string ToString()
	{
		// Rounds and groups digits by the current culture, so 1234.6 can print as 1,235.
		return value.ToString("N0");
	}

	public static BigNumber Parse(string text)
	{
		return double.Parse(text, CultureInfo.InvariantCulture);
	}
}

/*
 * A quote series of prices, matching dates and three name strings, with a deep Clone. Also a list
 * of such series that can drop one item by index.
 */
using System;

[Serializable]
internal class database
{
	public double[] kursdata;

	public DateTime[] dates;

	public string name;

	public string name_short;

	public string company;

	public database()
	{
		name = "";
		name_short = "";
		company = "";
		// Both arrays start empty rather than null.
		kursdata = new double[0];
		dates = new DateTime[0];
	}

	public database Clone()
	{
		database copy = new database();
		copy.name = string.Copy(name);
		copy.name_short = string.Copy(name_short);
		copy.company = string.Copy(company);
		// Clone creates new arrays sized to the source and copies into them, so the copy shares no
		// array with the original.
		Array.Resize(ref copy.kursdata, kursdata.Length);
		Array.Copy(kursdata, copy.kursdata, kursdata.Length);
		Array.Resize(ref copy.dates, dates.Length);
		Array.Copy(dates, copy.dates, dates.Length);
		return copy;
	}
}

[Serializable]
internal class database_array
{
	public database[] item;

	public database_array()
	{
		item = new database[0];
	}

	public void RemoveAt(int Num)
	{
		checked
		{
			database[] remaining = new database[item.Length - 1];
			// Keeps items 0 to Num-1, then shifts the rest down over Num. Num is 0-based, and an
			// empty list throws.
			Array.Copy(item, 0, remaining, 0, Num);
			Array.Copy(item, Num + 1, remaining, Num, item.Length - Num - 1);
			item = remaining;
		}
	}
}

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
		checked
		{
			// -1 + 1 is 0, so both arrays start empty rather than null.
			kursdata = new double[-1 + 1];
			dates = new DateTime[-1 + 1];
		}
	}

	public database Clone()
	{
		database obj = new database();
		obj.name = string.Copy(name);
		obj.name_short = string.Copy(name_short);
		obj.company = string.Copy(company);
		double[] array = kursdata;
		// Clone creates new arrays sized to the source and copies into them, so the copy shares no
		// array with the original.
		Array.Resize(ref obj.kursdata, array.Length);
		array = kursdata;
		Array.Copy(array, obj.kursdata, array.Length);
		DateTime[] array2 = dates;
		Array.Resize(ref obj.dates, array2.Length);
		array2 = dates;
		Array.Copy(array2, obj.dates, array2.Length);
		return obj;
	}
}

[Serializable]
internal class database_array
{
	public database[] item;

	public database_array()
	{
		checked
		{
			item = new database[-1 + 1];
		}
	}

	public void RemoveAt(int Num)
	{
		checked
		{
			database[] array = new database[item.Length - 1];
			// Keeps items 0 to Num-1, then shifts the rest down over Num. Num is 0-based, and an
			// empty list throws.
			Array.Copy(item, 0, array, 0, Num - 1 + 1);
			Array.Copy(item, Num + 1, array, Num, item.Length - Num - 1);
			item = array;
		}
	}
}

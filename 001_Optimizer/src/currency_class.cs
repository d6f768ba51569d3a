/*
 * Converts dated price series into another currency using exchange rates kept in memory per
 * currency name. GetRates is the entry point: on first use it calls FetchCurrency to download the
 * full history and add it to items. On later calls it uses IsRecentlyUpdated and UpdateCurrency to
 * refresh stale rates. It then calls ConvertPrices, which multiplies each value by the rate in
 * effect on its date. Every other method finds a currency by matching its name against items, and
 * on failure the original values are returned.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

[Serializable]
public class currency_class
{
    // global object for working with currency variables
    public currency_item[] items;
    /// <summary>
    /// Passed unchanged to every quote download, so it must be set before GetRates or FetchCurrency
    /// runs.
    /// </summary>
    public string Endpoint;

    public currency_class()
    {
        items = new currency_item[0];
    }

    #region currency wrapper
    public double[] GetRates(double[] value,
                             DateTime[] vdates,
                             string name,
                             bool check_outdated_data,
                             ref bool currencyUsed,
                             byte[] bs)
    {
        // function wrapper to make code easier

        if (HasCurrency(name))
        {
            // Held rates are refreshed when the last successful update is 5 hours old or more. If
            // a refresh fails, LastUpdate keeps its old value, so the 15-day check below refuses
            // rates that could not be renewed for over 15 days.
            if (check_outdated_data == true)
            {
                // we need to check if data is outdated or not

                if (!IsRecentlyUpdated(name))
                {
                    UpdateCurrency(name, bs);
                }

                DateTime tempDate = DateTime.Now;

                if ((this.FindItem(name).LastUpdate.AddDays(15)) < tempDate)
                {
                    // data is not up to date refuse to go online
                    // and convert

                    MessageBox.Show("Error fetching currency data! Using local currency");
                    currencyUsed = false;
                    return value;
                }
            }
            // When the held rates are used, currencyUsed keeps whatever value the caller passed
            // in.
            return ConvertPrices(value, vdates, name);
        }
        else
        {
            currencyUsed = FetchCurrency(name, bs);
            if (currencyUsed)
            {
                // ConvertPrices hands back value itself when no rate date meets the prices.
                double[] converted = ConvertPrices(value, vdates, name);
                currencyUsed = converted != value;
                return converted;
            }
            else
            {
                // Probably user is not online
                return value;
            }
        }
    }
    #endregion


    #region currency functions
    /// <summary>
    /// Expects value and vdates to be non-empty and of equal length, with both date arrays in
    /// ascending order. Each value is multiplied by the rate of the latest rate date on or before
    /// its own date. Values before the first rate date use the first rate, and values after the
    /// last rate date use the last rate.
    /// </summary>
    public double[] ConvertPrices(double[] value,
                                  DateTime[] vdates,
                                  string name)
    {
        // returns a conversion value in same array strucure as value
        // based on provided currency

        double[] newValue = null;
        DateTime[] cdates = null;
        double[] cval = null;
        int[] vd = null;
        int[] cd = null;

        // Convert the value dates to days since 1900
        // convert the currency dates to the days since 1900
        newValue = new double[value.Length];
        cdates = FindItem(name).dates;
        cval = FindItem(name).price;


        vd = new int[vdates.Length];
        cd = new int[cdates.Length];

        for (int i = 0; i < cdates.Length; i++)
        {
            // Dates are truncated to whole days, so the time of day never affects which rate is
            // chosen.
            cd[i] = (int)(cdates[i].ToOADate());
        }

        for (int j = 0; j < vdates.Length; j++)
        {
            vd[j] = (int)(vdates[j].ToOADate());
        }
        
        // Check if data structures overlap at all

        // 1. start and end date indexes in the value array (entire range)
        int sDateV = vd[0];
        int eDateV = vd[vd.Length - 1];

        // 2. start and end date indexes in cval
        int sDateC = cd[0];
        int eDateC = cd[cd.Length - 1];

        // If the two ranges do not meet at all, the unconverted input array itself is returned,
        // not a copy.
        if (eDateV < sDateC)
        {
            MessageBox.Show("No currency data for time period. Using local currency");
            return value;
        }
        if (eDateC < sDateV)
        {
            MessageBox.Show("No currency data for time period. Using local currency");
            return value;
        }

        // Figure out where our data sets overlap

        int curValOverlapStart = 0;
        int curValOverlapEnd = 0;

        // First value on or after the first rate date; the ranges overlap here, so such an index
        // exists.
        for (int i = 0; i < vdates.Length; i++) // start bound
        {
            if (vd[i] >= sDateC)
            {
                curValOverlapStart = i;
                break;
            }
        }

        // Last value on or before the last rate date.
        for (int i = vdates.Length - 1; i >= 0; i--)
        {
            if (vd[i] <= eDateC)
            {
                curValOverlapEnd = i;
                break;
            }
        }

        // Before overlap to converted by the firest currency we have
        // prior to this date we'll assume that root value was the 
        // same

        for (int i = 0; i < curValOverlapStart; i++)
        {
            newValue[i] = value[i] * cval[0];
        }

        // Check which date range of cval each value reffers to
        
        int curDPlace = 0;    // current value on cval
        
        // Example: rate days 10, 20, 30 and value days 5, 15, 20, 35. The overlap covers indexes 1
        // and 2. Day 15 meets rate day 20 first, which is not equal, so it steps back to rate 0.
        // Day 20 equals rate day 20, so it uses rate 1. Day 5 took rate 0 above, and day 35 takes
        // rate 2 below.
        for (int z = curValOverlapStart; z <= curValOverlapEnd; z++)
        {
            // The search resumes from the last match because values are ascending. The day at
            // curDPlace is never later than vd[z], so y - 1 is never negative.
            for (int y = curDPlace; y < cdates.Length; y++)
            {
                if (vd[z] <= cd[y]) // if cd is on or after the date
                {
                    // case when vd is on the damn date
                    if (vd[z] == cd[y])
                    {
                        curDPlace = y;
                        break;
                    }
                    curDPlace = y - 1;
                    break;
                }
            }
            newValue[z] = value[z] * cval[curDPlace];
        }

        //After overlap to converted by the last currency
        // we have until the date of the analysis

        for (int i = curValOverlapEnd + 1; i < vdates.Length; i++)
        {
            newValue[i] = value[i] * cval[cval.Length - 1];
        }

        return newValue;
    }

    
    /// <summary>
    /// Scans every item without stopping early; true if any name matches exactly.
    /// </summary>
    public bool HasCurrency(string name)
    {
        bool exists = false;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].name == name)
            {
                exists = true;
            }
        }
        return exists;
    }
    

    /// <summary>
    /// Downloads the whole history from the fixed start date and appends it as a new item. Any
    /// exception from the download is turned into a false result.
    /// </summary>
    public bool FetchCurrency(string name, byte[] bs)
    {
        // adds a new currency to the global list of
        // currencies

        currency_item tempItem;
        VelteRenClient client = null;

        tempItem = null;
        try
        {
            client = new VelteRenClient();
            client.LoadQuotes("CURRENCY_" + name, "1985", "01", "01", Endpoint,
                 bs);

            // handles returning of and empty array ie not online or 
            // not able to fetch data

            if ((client.Prices.Length > 99) && (client.Dates.Length > 99))
            {
                // create a new item
                tempItem = new currency_item();
                tempItem.name = name;
                tempItem.dates = client.Dates;
                tempItem.price = client.Prices;
                tempItem.LastUpdate = DateTime.Now;

                // assign new arrays
                // Array.Resize isn't pretty but works
                Array.Resize(ref items, items.Length + 1);
                items[items.Length - 1] = tempItem;
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
        
    }

    #endregion

    #region currency expander functions

    /// <summary>
    /// If several items share the name, the last one decides the result. A name with no item gives
    /// false.
    /// </summary>
    public bool IsRecentlyUpdated(string name)
    {
        // tests if a given currency pair is up to
        // date

        bool returnBool = false;

        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].name == name)
            {
                // check when update was last called
                DateTime tempDate = DateTime.Now;


                if ((items[i].LastUpdate.AddHours(5)) > tempDate)
                {
                    returnBool = true;
                }
                else
                {
                    returnBool = false;
                }
            }
        }
        return returnBool;
    }

    /// <summary>
    /// Must only run for a name that already has an item, since FindItem would return null
    /// otherwise.
    /// </summary>
    public bool UpdateCurrency(string name, byte[] bs)
    {
        // function to add new data to currency class
        VelteRenClient client = null;
        DateTime[] datets = null;
        int count;

        double[] vals = null;

        try
        {
            client = new VelteRenClient();

            // collect new data start 10 days back from last data set
            DateTime tempDate = FindItem(name).dates[FindItem(name).dates.Length - 1];

            
            // Starting 10 days before the last held date makes the download overlap the stored
            // data, so the last few days are downloaded again and overwritten.
            tempDate = tempDate.AddDays(-10);

            client.LoadQuotes("CURRENCY_" + name, tempDate.Year.ToString(), tempDate.Month.ToString(), tempDate.Day.ToString(),
                 Endpoint, bs);


            if (client.Prices.Length > 0 && client.Dates.Length > 0)
            {
                datets = client.Dates;
                vals = client.Prices;

                // figure out where to update from: the first downloaded date, or where it would
                // stand among the held dates when they lack it
                count = Array.IndexOf(FindItem(name).dates, datets[0]);
                if (count < 0)
                {
                    count = ~Array.BinarySearch(FindItem(name).dates, datets[0]);
                }

                // resize the downloaded currency item
                Array.Resize(ref FindItem(name).dates, count + datets.Length);
                Array.Resize(ref FindItem(name).price, count + datets.Length);

                datets.CopyTo(FindItem(name).dates, count);
                vals.CopyTo(FindItem(name).price, count);
                DateTime tempDate2 = DateTime.Now;
                FindItem(name).LastUpdate = tempDate2;

                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the first item whose name matches, or null when none does.
    /// </summary>
    public currency_item FindItem(string name)
    {
        // returns a reffence to desired item
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].name == name)
            {
                return items[i];
            }
        }
        return null;
    }
    #endregion
}

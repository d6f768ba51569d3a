/*
 * Holds the application's saved options: per-model settings kept in parallel arrays, global
 * display and optimizer options, and a master list of countries, sublists and items with long and
 * short names. AddModel and RemoveModel grow and shrink all per-model arrays together, so entry i
 * of each belongs to the same model. The constructor leaves master_list null. InitializeCountries
 * must build it before any lookup, and SetSublists and AddItems then fill each country. The name
 * lookups walk countries, then sublists, then items, comparing names with ordinal string equality.
 */
using System;

[Serializable()]
public class settings
{
    //Variables
    public string[] user_name;
    /// <summary>
    /// Starts with a single entry, and nothing shown here resizes it.
    /// </summary>
    public string[] portfolio_name; 
    public master_list_class master_list;
    public int version;
    /// <summary>
    /// start_condition, compress, robopt, robpar, courtage, window, models, model_0,
    /// ConvertEnabled, CurrencyPair and the statind arrays hold one entry per model and must stay
    /// the same length.
    /// </summary>
    public bool[] start_condition, compress, robopt, robpar;
    public double[] courtage;
    public string[] window;
    /// <summary>
    /// Each entry holds five ints copied from the array passed to AddModel.
    /// </summary>
    public int[][] models;
    public int[] model_0;
    /// <summary>
    /// The constructor does not set these arrays, so they stay null until they are assigned
    /// elsewhere.
    /// </summary>
    public int[] st1_optim_param, st1b_optim_param, st2_optim_param, msk_optim_param, mom_optim_param,
        rs1_optim_param, rs2_optim_param, rg1_optim_param, rg2_optim_param, par_optim_param, ms2_optim_param,
        mo2_optim_param, str_optim_param, stl_optim_param, ann_optim_param;
    public int combination_optim_param;
    public double[] statind_expret_buy, statind_expret_sell, statind_prob_buy, statind_prob_sell;
    public int[] weight_scan;
    /// <summary>
    /// The constructor sets 17, 55 and 120 for the short, medium and long terms, 512 for ann_time,
    /// vol_time and cov_time, and 20 for volfac_time.
    /// </summary>
    public int short_term_time, medium_term_time, long_term_time, ann_time, vol_time, volfac_time, cov_time;
    public bool maximize_vol, maximize_cov;
    public int normalization_factors, market_scan_trading_horizon;
    public bool log_view, visa_vardeutv, show_tooltip, enable_update_check, hurst_optim;
    public int P_show;
    public bool absolute_returns, forecasting_draw_period, forecasting_color_period;
    public bool optim_dialog_optimize_all_stocks, optim_dialog_optimize_all_models;
    public int best_models_dialog_choice;
    public bool best_models_dialog_show_report, best_models_dialog_apply_all;
    public bool report_dialog_apply_all_stocks, report_dialog_apply_all_models;
    public bool[] ConvertEnabled;
    public string[] CurrencyPair;
    public int ForecastingHorizont;
    public float demo;
    //Constructor
    public settings()
    {
        // user_name gets two empty entries and portfolio_name one entry, so reads of index 0 work
        // before anything is saved.
        user_name = new string[2]; user_name[0] = ""; user_name[1] = "";
        portfolio_name = new string[1]; portfolio_name[0] = "Portfolio 1";
        master_list = null;

        // Per-model arrays start empty, not null, so AddModel can read their lengths and resize
        // them on the first call.
        courtage = new double[0]; start_condition = new bool[0]; compress = new bool[0]; robopt = new bool[0]; robpar = new bool[0];
        models = new int[0][]; model_0 = new int[0]; window = new string[0];
        ConvertEnabled=new bool[0]; CurrencyPair=new string[0];
        visa_vardeutv=false;
        log_view = false; show_tooltip = true; enable_update_check = true; hurst_optim=false;
        absolute_returns = false; ForecastingHorizont = 1; forecasting_draw_period = false; forecasting_color_period = true;

        optim_dialog_optimize_all_stocks = true; optim_dialog_optimize_all_models = false;
        best_models_dialog_choice = 2; best_models_dialog_show_report = true; best_models_dialog_apply_all = true;
        report_dialog_apply_all_stocks = true; report_dialog_apply_all_models = false;

        // Nine weights; the constructor sets 20, 20, 20, 0, 0, 0, 0, 0 and 40, which add up to
        // 100.
        weight_scan = new int[9];

		weight_scan[0] = 20; weight_scan[1] = 20; weight_scan[2] = 20;
		weight_scan[3] = 0; weight_scan[4] = 0; weight_scan[5] = 0;
		weight_scan[6] = 0; weight_scan[7] = 00; weight_scan[8] = 40;

        short_term_time = 17; medium_term_time = 55; long_term_time = 120; ann_time = 512;
        vol_time = 512; volfac_time = 20; cov_time = 512;
        maximize_vol = false; maximize_cov = true; normalization_factors = 0; market_scan_trading_horizon = 1;
        demo = 1.0F;
        statind_expret_buy = new double[0]; statind_expret_sell = new double[0];
        statind_prob_buy = new double[0]; statind_prob_sell = new double[0];
    }

    //Methods
    public void AddModel(int[] model)
    {
        // The new count comes from models.Length alone, which assumes every per-model array has
        // that length. Each array is resized to the new count and its last slot filled with
        // defaults.
        int count = models.Length + 1;
        Array.Resize(ref courtage, count); Array.Resize(ref start_condition, count); Array.Resize(ref compress, count); Array.Resize(ref robopt, count); Array.Resize(ref robpar, count);
        Array.Resize(ref models, count); Array.Resize(ref model_0, count); Array.Resize(ref window, count);
        Array.Resize(ref ConvertEnabled, count); Array.Resize(ref CurrencyPair, count);
        Array.Resize(ref statind_expret_buy, count); Array.Resize(ref statind_expret_sell, count);
        Array.Resize(ref statind_prob_buy, count); Array.Resize(ref statind_prob_sell, count);

        // A separate array is allocated, so the stored model does not share memory with the
        // caller's array.
        models[count - 1] = new int[5];
        courtage[count - 1] = 0; start_condition[count - 1] = true; compress[count - 1] = false; robopt[count - 1] = false; robpar[count - 1] = false;
        model_0[count - 1] = 2; window[count - 1] = "rectangular";
        statind_expret_buy[count - 1] = 0.0; statind_expret_sell[count - 1] = 0.0;
        statind_prob_buy[count - 1] = 0.0; statind_prob_sell[count - 1] = 0.0;
        // Copies exactly five entries, so model needs at least five elements or an
        // IndexOutOfRangeException is thrown; any extra entries are ignored.
        models[count - 1][0] = model[0]; models[count - 1][1] = model[1]; models[count - 1][2] = model[2]; models[count - 1][3] = model[3]; models[count - 1][4] = model[4];
        ConvertEnabled[count - 1] = false; CurrencyPair[count - 1] = "USDEUR";
    }

    public void RemoveModel(int index)
    {
        double[] newProbSell, newProbBuy, newExpretSell, newExpretBuy;
        string[] newStrings;
        bool[] newRobpar, newRobopt, newCompress, newStartCondition, newConvertEnabled;
        int[][] newModels;
        int[] newModel0;
        double[] newCourtage = null;
        newStartCondition = null; newCompress = null; newRobopt = null; newRobpar = null; newModels = null; newModel0 = null; newConvertEnabled = null; newStrings = null;
        newExpretBuy = null; newExpretSell = null; newProbBuy = null; newProbSell = null;

        // index is 0-based. Every per-model array drops that element by copying the part before
        // and after it, so with models 0, 1, 2 and index 1, the old model 2 becomes model 1. An
        // index outside 0 to count - 1 throws on courtage, before any array is replaced.
        newCourtage = new double[courtage.Length - 1]; Array.Copy(courtage, 0, newCourtage, 0, (int)index); Array.Copy(courtage, (int)index + 1, newCourtage, index, courtage.Length - (int)index - 1); courtage = newCourtage;
        newStartCondition = new bool[start_condition.Length - 1]; Array.Copy(start_condition, 0, newStartCondition, 0, (int)index); Array.Copy(start_condition, (int)index + 1, newStartCondition, index, start_condition.Length - (int)index - 1); start_condition = newStartCondition;
        newCompress = new bool[compress.Length - 1]; Array.Copy(compress, 0, newCompress, 0, (int)index); Array.Copy(compress, (int)index + 1, newCompress, index, compress.Length - (int)index - 1); compress = newCompress;
        newRobopt = new bool[robopt.Length - 1]; Array.Copy(robopt, 0, newRobopt, 0, (int)index); Array.Copy(robopt, (int)index + 1, newRobopt, index, robopt.Length - (int)index - 1); robopt = newRobopt;
        newRobpar = new bool[robpar.Length - 1]; Array.Copy(robpar, 0, newRobpar, 0, (int)index); Array.Copy(robpar, (int)index + 1, newRobpar, index, robpar.Length - (int)index - 1); robpar = newRobpar;
        newModels = new int[models.Length - 1][]; Array.Copy(models, 0, newModels, 0, (int)index); Array.Copy(models, (int)index + 1, newModels, index, models.Length - (int)index - 1); models = newModels;
        newModel0 = new int[model_0.Length - 1]; Array.Copy(model_0, 0, newModel0, 0, (int)index); Array.Copy(model_0, (int)index + 1, newModel0, index, model_0.Length - (int)index - 1); model_0 = newModel0;
        newStrings = new string[window.Length - 1]; Array.Copy(window, 0, newStrings, 0, (int)index); Array.Copy(window, (int)index + 1, newStrings, index, window.Length - (int)index - 1); window = newStrings;
        newConvertEnabled = new bool[ConvertEnabled.Length - 1]; Array.Copy(ConvertEnabled, 0, newConvertEnabled, 0, (int)index); Array.Copy(ConvertEnabled, (int)index + 1, newConvertEnabled, index, ConvertEnabled.Length - (int)index - 1); ConvertEnabled = newConvertEnabled;
        newStrings = new string[CurrencyPair.Length - 1]; Array.Copy(CurrencyPair, 0, newStrings, 0, (int)index); Array.Copy(CurrencyPair, (int)index + 1, newStrings, index, CurrencyPair.Length - (int)index - 1); CurrencyPair = newStrings;
        newExpretBuy = new double[statind_expret_buy.Length - 1]; Array.Copy(statind_expret_buy, 0, newExpretBuy, 0, (int)index); Array.Copy(statind_expret_buy, (int)index + 1, newExpretBuy, index, statind_expret_buy.Length - (int)index - 1); statind_expret_buy = newExpretBuy;
        newExpretSell = new double[statind_expret_sell.Length - 1]; Array.Copy(statind_expret_sell, 0, newExpretSell, 0, (int)index); Array.Copy(statind_expret_sell, (int)index + 1, newExpretSell, index, statind_expret_sell.Length - (int)index - 1); statind_expret_sell = newExpretSell;
        newProbBuy = new double[statind_prob_buy.Length - 1]; Array.Copy(statind_prob_buy, 0, newProbBuy, 0, (int)index); Array.Copy(statind_prob_buy, (int)index + 1, newProbBuy, index, statind_prob_buy.Length - (int)index - 1); statind_prob_buy = newProbBuy;
        newProbSell = new double[statind_prob_sell.Length - 1]; Array.Copy(statind_prob_sell, 0, newProbSell, 0, (int)index); Array.Copy(statind_prob_sell, (int)index + 1, newProbSell, index, statind_prob_sell.Length - (int)index - 1); statind_prob_sell = newProbSell;
    }

    public string GetShortNameByLongName(string longName)
    {
        int country; int sub; int entry;
        string shortName = null;
        // master_list must already be built by InitializeCountries. A country with a null sublist
        // is skipped, but each sublist's item_list must be non-null.
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].sublist != null)
            {
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    for (entry = 0; entry < master_list.countries[country].sublist[sub].item_list.Length; entry++)
                    {
                        // Returns the short name of the first item whose long name matches, in
                        // country, sublist and item order; null means no match.
                        if (longName == master_list.countries[country].sublist[sub].item_list[entry].item_name_long)
                        {
                            shortName = master_list.countries[country].sublist[sub].item_list[entry].item_name_short;
                            return shortName;
                        }
                    }
                }
            }
        }
        string result = shortName; return result;
    }

    public string[] GetShortNamesInSublist(string countryName, int sublistIndex)
    {
        int country; int entry;
        string[] names = null;
        string[] result;
        // A negative sublistIndex returns an empty array, and a country name that matches nothing
        // returns null; only the first country with that name is read.
        if (sublistIndex >= 0)
        {
            for (country = 0; country < master_list.countries.Length; country++)
            {
                if (master_list.countries[country].name == countryName)
                {
                    // sublistIndex must lie within that country's sublist, and that sublist needs
                    // a non-null item_list.
                    names = new string[master_list.countries[country].sublist[sublistIndex].item_list.Length];
                    for (entry = 0; entry < master_list.countries[country].sublist[sublistIndex].item_list.Length; entry++)
                    {
                        names[entry] = master_list.countries[country].sublist[sublistIndex].item_list[entry].item_name_short;
                    }
                    break;
                }
            }
            result = names;
        }
        else { result = new string[0]; }
        return result;
    }

    public string[] GetAllShortNamesForCountry(string countryName)
    {
        int country; int sub; int entry; int total; int position;
        string[] names = null;
        total = 0; position = 0;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // The first pass adds up the item counts to size the array: sublists with 3 and 2
                // items give 5. The second pass fills it in sublist order. The country's sublist
                // and every item_list must be non-null, and an unmatched name leaves the result
                // null.
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    total = total + master_list.countries[country].sublist[sub].item_list.Length;
                }
                names = new string[total];
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    for (entry = 0; entry < master_list.countries[country].sublist[sub].item_list.Length; entry++)
                    {
                        names[position] = master_list.countries[country].sublist[sub].item_list[entry].item_name_short;
                        position = position + 1;
                    }
                }
            }
        }
        string[] result = names; return result;
    }

    public string[] GetLongNamesInSublist(string countryName, int sublistIndex)
    {
        int country; int entry;
        string[] names = null;
        string[] result;
        if (sublistIndex >= 0)
        {
            for (country = 0; country < master_list.countries.Length; country++)
            {
                if (master_list.countries[country].name == countryName)
                {
                    // Reads the same positions as GetShortNamesInSublist, so index i of the two
                    // results refers to the same item.
                    names = new string[master_list.countries[country].sublist[sublistIndex].item_list.Length];
                    for (entry = 0; entry < master_list.countries[country].sublist[sublistIndex].item_list.Length; entry++)
                    {
                        names[entry] = master_list.countries[country].sublist[sublistIndex].item_list[entry].item_name_long;
                    }
                    break;
                }
            }
            result = names;
        }
        else { result = new string[0]; }
        return result;
    }

    public string[] GetAllLongNamesForCountry(string countryName)
    {
        int country; int sub; int entry; int total; int position;
        string[] names = null;
        total = 0; position = 0;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // Uses the same two-pass count and fill as GetAllShortNamesForCountry, so the long
                // names line up with the short ones by position.
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    total = total + master_list.countries[country].sublist[sub].item_list.Length;
                }
                names = new string[total];
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    for (entry = 0; entry < master_list.countries[country].sublist[sub].item_list.Length; entry++)
                    {
                        names[position] = master_list.countries[country].sublist[sub].item_list[entry].item_name_long;
                        position = position + 1;
                    }
                }
            }
        }
        string[] result = names; return result;
    }

    public string[] GetSublistNames(string countryName)
    {
        int country; int sub;
        string[] names = null;
        // Starts as an empty array, so an unknown country or one with a null sublist returns no
        // names instead of null.
        names = new string[0];
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                if (master_list.countries[country].sublist != null)
                {
                    Array.Resize(ref names, master_list.countries[country].sublist.Length);
                    for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                    {
                        names[sub] = master_list.countries[country].sublist[sub].name;
                    }
                }
                break;
            }
        }
        string[] result = names; return result;
    }

    public string[] GetCountryNames()
    {
        int country;
        string[] names = null;
        names = new string[master_list.countries.Length];
        for (country = 0; country < master_list.countries.Length; country++)
        {
            names[country] = master_list.countries[country].name;
        }
        string[] result = names; return result;
    }

    public int GetCountryIndex(string countryName)
    {
        int country;
        // 999 is returned when no country matches, so callers must check for that value rather
        // than for -1.
        int index = 999;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                index = country;
                break;
            }
        }
        int result = index; return result;
    }

    public int GetSublistIndex(string countryName, string sublistName)
    {
        int country; int sub;
        int index = 999;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // The matched country's sublist must be non-null. The break leaves only the inner
                // loop, so the scan goes on through later countries, and a later country with the
                // same name and sublist name would win; 999 means no match.
                for (sub = 0; sub < master_list.countries[country].sublist.Length; sub++)
                {
                    if (master_list.countries[country].sublist[sub].name == sublistName)
                    {
                        index = sub;
                        break;
                    }
                }
            }
        }
        int result = index; return result;
    }

    public void AddItems(string countryName, int sublistIndex, string[] longNames, string[] shortNames)
    {
        int country;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // The item list is replaced, not appended to: it is resized to longNames.Length
                // and every slot gets a new ListItem, so earlier items are discarded. shortNames
                // needs at least as many entries as longNames, and nothing happens if no country
                // matches.
                if (master_list.countries[country].sublist[sublistIndex].item_list == null) { master_list.countries[country].sublist[sublistIndex].item_list = new ListItem[0]; }
                Array.Resize(ref master_list.countries[country].sublist[sublistIndex].item_list, longNames.Length);
                for (int entry = 0; entry < longNames.Length; entry++)
                {
                    master_list.countries[country].sublist[sublistIndex].item_list[entry] = new ListItem();
                    master_list.countries[country].sublist[sublistIndex].item_list[entry].item_name_long = longNames[entry];
                    master_list.countries[country].sublist[sublistIndex].item_list[entry].item_name_short = shortNames[entry];
                }
                break;
            }
        }
    }

    public void SetSublists(string countryName, string[] sublistNames)
    {
        int country;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // Replaces any existing sublists and drops their items. The new sublists have a
                // null item_list, so AddItems must fill each one before using the getters that
                // read item_list.Length.
                master_list.countries[country].sublist = new sub_country_list[sublistNames.Length];
                for (int sub = 0; sub < sublistNames.Length; sub++)
                {
                    master_list.countries[country].sublist[sub] = new sub_country_list();
                    master_list.countries[country].sublist[sub].name = sublistNames[sub];
                }
                break;
            }
        }
    }

    public void ClearSublists(string countryName)
    {
        int country;
        for (country = 0; country < master_list.countries.Length; country++)
        {
            if (master_list.countries[country].name == countryName)
            {
                // Afterwards GetSublistNames returns an empty array and GetShortNameByLongName
                // skips this country, but the lookups that index sublist directly throw for it.
                master_list.countries[country].sublist = null;
                break;
            }
        }
    }

    public void InitializeCountries(string[] countryNames)
    {
        int country;
        // Replaces the whole master list, discarding every country, sublist and item built
        // earlier; each new country starts with a null sublist.
        master_list = new master_list_class();
        master_list.countries = new country_list[countryNames.Length];
        for (country = 0; country < master_list.countries.Length; country++)
        {
            master_list.countries[country] = new country_list();
            master_list.countries[country].name = countryNames[country];
        }
    }
}

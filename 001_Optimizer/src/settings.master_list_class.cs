/*
 * Holds the top of the country list hierarchy and deep-copies it by cloning each country.
 */
using System;

[Serializable()]
public class master_list_class
{
    //Variables
    public country_list[] countries;

    //Constructor
    public master_list_class() { countries = null; }

    //Methods
    public master_list_class Clone()
    {
        int index;
        master_list_class copy = null; copy = new master_list_class();
        // Unlike the lower levels, this does not check for null, so countries must be set before
        // Clone is called.
        copy.countries = new country_list[countries.Length]; for (index = 0; index < countries.Length; index++) { copy.countries[index] = countries[index].Clone(); }
        master_list_class result = copy; return result;
    }
}

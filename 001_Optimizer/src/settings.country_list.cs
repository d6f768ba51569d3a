/*
 * Holds a named country with its sublists and deep-copies the whole branch below it.
 */
using System;

[Serializable()]
public class country_list
{
    //Variables
    public string name;
    public sub_country_list[] sublist;

    //Constructor
    public country_list() { sublist = null; name = ""; }

    //Methods
    public country_list Clone()
    {
        int index;
        country_list copy = null; copy = new country_list(); copy.name = string.Copy(name);
        // A null sublist stays null in the copy; otherwise each sublist is cloned, and that clones
        // its items as well.
        if (sublist != null) { copy.sublist = new sub_country_list[sublist.Length]; for (index = 0; index < sublist.Length; index++) { copy.sublist[index] = sublist[index].Clone(); } }
        country_list result = copy; return result;
    }
}

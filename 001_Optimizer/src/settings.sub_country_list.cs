/*
 * Holds a named sublist of items and deep-copies it, item by item.
 */
using System;

[Serializable()]
public class sub_country_list
{
    //Variables
    public string name;
    public ListItem[] item_list;

    //Constructor
    public sub_country_list() { item_list = null; name = ""; }

    //Methods
    public sub_country_list Clone()
    {
        int index;
        sub_country_list copy = null; copy = new sub_country_list(); copy.name = string.Copy(name);
        // A null item_list stays null in the copy; otherwise every element must be non-null,
        // because each one is cloned.
        if (item_list != null) { copy.item_list = new ListItem[item_list.Length]; for (index = 0; index < item_list.Length; index++) { copy.item_list[index] = item_list[index].Clone(); } }
        sub_country_list result = copy; return result;
    }
}

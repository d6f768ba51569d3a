/*
 * Holds one list entry's long and short name and can deep-copy them.
 */
using System;

[Serializable()]
public class ListItem
{
    public string item_name_short, item_name_long;

    //Constructor
    public ListItem() { item_name_long = null; item_name_short = null; }

    //Methods
    public ListItem Clone()
    {
        ListItem copy = new ListItem();
        // string.Copy throws ArgumentNullException on null, so both names must be set before Clone
        // is called.
        copy.item_name_long = string.Copy(item_name_long);
        copy.item_name_short = string.Copy(item_name_short);
        return copy;
    }
}

/*
 * Holds one currency's name, its dates and prices, and the time of its last update; the arrays
 * stay null until they are filled.
 */
using System;

[Serializable()]
public class currency_item
{
    public string name;
    public DateTime LastUpdate;
    public DateTime[] dates;
    public double[] price;

    //Constructor
    public currency_item() { }
}

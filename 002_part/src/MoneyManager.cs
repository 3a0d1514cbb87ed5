/*
 * Reads and changes the player's gold and gem balances, kept in the "common" record of the "dates"
 * table. Every getter and check re-reads that record, so the database, not the cached fields,
 * decides the value. The two Calculation methods add a signed amount and save the result only if
 * it is not negative, then refresh the cached fields.
 */
using UnityEngine;

public class MoneyManager : MonoSingleton<MoneyManager>
{


   
    int goldValue;
    int gemValue;

    public int GoldValue
    {
        get
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
            int _valueGold = (int)date["gold"];
            // Values above 100,000,000 are reported as that cap without changing the stored value;
            // a stored 150,000,000 reads back as 100,000,000.
            if (_valueGold > 100000000)
            {
                return 100000000;
            }
            else
            {
                return _valueGold;
            }
        }
        set
        {
            goldValue = value;
        }
    }

    public int GemValue
    {
        get
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
            int _valueGem = (int)date["gem"];
            if (_valueGem > 100000000)
            {
                return 100000000;
            }
            else
            {
                return _valueGem;
            }
        }
        set
        {
            gemValue = value;
        }
    }


    // Use this for initialization
    void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        goldValue = (int)date["gold"];
        gemValue = (int)date["gem"];
    }

    public bool IsCanBuyGold(int value)
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        goldValue = (int)date["gold"];
        // A price equal to the balance counts as affordable.
        if (goldValue >= value)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void GoldCalculation(int value)
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        goldValue = (int)date["gold"];
        goldValue += value;
        // A negative value spends gold. If the result would drop below zero, nothing is written
        // and the method returns before Refresh. For example, a balance of 300 with value -500
        // gives -200, so the stored balance stays 300.
        if (goldValue >= 0)
        {
            date["gold"] = goldValue;
            DateBase.db.Update("dates", new DateBase.Date[] { date });
        }
        else
        {
            return;
        }
        Refresh();
    }


    public bool IsCanBuyGem(int value)
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        gemValue = (int)date["gem"];
        if (gemValue >= value)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void GemCalculation(int value)
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        gemValue = (int)date["gem"];
        gemValue += value;
        // Same rule as GoldCalculation, applied to the "gem" field.
        if (gemValue >= 0)
        {
            date["gem"] = gemValue;
            DateBase.db.Update("dates", new DateBase.Date[] { date });
        }
        else
        {
            return;
        }
        Refresh();
    }
}

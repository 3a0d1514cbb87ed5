// Stand-in for the TalkingData analytics SDK (TalkingDataGA, TDGA*): each call is logged as a line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each analytics call here only writes one Debug.Log line, "TalkingData:" followed by the call
/// name and its arguments joined by spaces. Nothing is sent to the analytics service, unlike the
/// real SDK, which reports these events to it.
/// </summary>
public static class TalkingDataGA
{
    internal static void Log(string call, params object[] args)
    {
        Debug.Log("TalkingData: " + string.Join(" ", new object[] { call }.Concat(args)));
    }

    public static void OnStart(string appId, string channelId) { Log("OnStart", appId, channelId); }
    public static void OnEnd() { Log("OnEnd"); }
    public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        Log("OnEvent", actionId, string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
    }
}

public class TDGAAccount
{
    readonly string accountId;
    TDGAAccount(string id) { accountId = id; }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Log("SetAccount", accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountType(AccountType type) { TalkingDataGA.Log("SetAccountType", accountId, type); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Log("Mission.OnBegin", missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Log("Mission.OnCompleted", missionId); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Log("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Log("OnChargeSuccess", orderId); }
    public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataGA.Log("OnReward", virtualCurrencyAmount, reason); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Log("Item.OnPurchase", item, itemNumber, priceInVirtualCurrency);
    }
}

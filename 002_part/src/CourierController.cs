/*
 * Holds the courier type equipped for this run. Only when that type is Goat does Start launch a
 * loop: it waits the rank's interval, stops once Golbal.IsGameOver is set, and otherwise fires the
 * hero's "courierGoat" skill.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 本局装备的信使。宝驴的结算加成和猫头鹰的速度加成由其它脚本按 theCourierType 处理；
/// 暖羊羊在本局进行时每隔 value_rank 秒（"courier_goat" 行）为英雄回复 1 点生命。
/// </summary>
public class CourierController : MonoBehaviour
{
    public enum CourierType { None, Donkey, Owl, Goat }

    [HideInInspector]
    public CourierType theCourierType;

    void Start()
    {
        if (theCourierType == CourierType.Goat)
        {
            StartCoroutine(GoatHeal());
        }
    }

    IEnumerator GoatHeal()
    {
        DateBase.Date _courier_goat = DateBase.db.SelectKey<DateBase.Date>("dates", "courier_goat");
        string _rank = _courier_goat["rank"].ToString();
        // The interval comes from the "value_<rank>" column read as an int, so rank 2 reads
        // "value_2". It is read once when the loop starts, so a rank change during the run has no
        // effect.
        float _interval = (int)_courier_goat["value_" + _rank];
        while (true)
        {
            yield return new WaitForSeconds(_interval);
            if (Golbal.IsGameOver)
            {
                yield break;
            }
            MonoSingleton<LevelEndlessManager>.Instance.thePlayerController.UseSkill("courierGoat");
        }
    }
}

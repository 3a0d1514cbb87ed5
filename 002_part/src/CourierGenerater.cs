/*
 * Reads the equipped courier name from the save. It reuses the scene's CourierController, or adds
 * one to this object, and sets its type from that name. For any type other than None it spawns the
 * courier prefab next to the hero and makes it the hero's child, so the courier moves with the
 * hero.
 */
using UnityEngine;

/// <summary>
/// 按存档 "currectCourier" 的 name 设置本局唯一的 CourierController，并在英雄旁生成信使
/// （Resources "courier/" + name，如 "courier/donkey"），信使跟随英雄。
/// </summary>
public class CourierGenerater : MonoBehaviour
{
    /// <summary>
    /// 在 LoadHero.GenerateHero 之后调用。"none" 表示没有信使。
    /// </summary>
    public void InitCourier()
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "currectCourier");
        string courierName = date["name"].ToString();

        CourierController controller = FindObjectOfType<CourierController>();
        if (controller == null)
        {
            controller = gameObject.AddComponent<CourierController>();
        }
        // Parsing ignores case, so "donkey" becomes Donkey and "none" becomes None; a name that
        // matches no member throws.
        controller.theCourierType = (CourierController.CourierType)System.Enum.Parse(typeof(CourierController.CourierType), courierName, true);

        if (controller.theCourierType != CourierController.CourierType.None)
        {
            Transform hero = MonoSingleton<LevelEndlessManager>.Instance.theLoadHero.Hero.transform;
            // The courier spawns 1.5 units left of the hero and 1 unit above it.
            GameObject courier = (GameObject)Instantiate(Resources.Load("courier/" + courierName), hero.position + new Vector3(-1.5f, 1f, 0f), Quaternion.identity);
            courier.transform.SetParent(hero);
        }
    }
}

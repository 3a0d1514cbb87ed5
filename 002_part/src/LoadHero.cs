/*
 * Spawns the player's hero from the "currectHero" database record. In the Danren mode it always
 * takes the entry under key "0"; in the Jieli relay mode each call takes the next numbered entry,
 * starting at "1". The chosen name selects one of three prefabs, sets Golbal.theCurrectHero and
 * stores the new object in Hero. IsLastHero tells callers that the relay has no entry after this
 * one.
 */
using UnityEngine;



public class LoadHero : MonoBehaviour
{

    #region 人竞环境
    /// <summary>
    /// 人竞环境
    /// </summary>
    [HideInInspector]
    public GameObject Hero;                                                              //等判断场景后由代码决定生成的英雄
    [HideInInspector]
    public Vector2 GenerateHeroPos = new Vector2(1, 0);                                   //物体初始坐标
    #endregion

    #region 接力环境
    /// <summary>
    /// 接力环境
    /// </summary>
    private int heroGenerateID = 1;                                                      //初始id（每次生成英雄后+1，接力时用）
    [HideInInspector]
    public bool IsLastHero;                                                              //是否为接力的最后一个英雄
    #endregion

    public GameObject Juggernaut;                                                        //巨魔
    public GameObject CentaurWarrunner;                                                  //半人马
    public GameObject Omniknight;                                                        //白牛
    private string heroName;                                                             //根据heroGenerateID读取的随机英雄名字
    void Start()
    {

    }


    public void GenerateHero()
    {
        DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates", "currectHero");

        //根据游戏模式读取英雄名字
        switch (Golbal.theGameMode)
        {
            case Golbal.GameMode.Danren:
                heroName = hero["0"].ToString();
                break;
            case Golbal.GameMode.Jieli:
                heroName = hero[heroGenerateID.ToString()].ToString();
                if (heroName == "empty" || heroName == null)
                {
                    Debug.Log("没有英雄可供接力了！");
                }
                heroGenerateID++;                                                                                   //在生成下一个英雄的时候，key为heroGenerateID+1;
                // The lookahead uses the id after the increment, so it checks the entry the next
                // call would read.
                if (hero[heroGenerateID.ToString()].ToString() == "empty")
                {
                    IsLastHero = true;
                }
                break;
        }

        //按name查找并生成对应的预制英雄
        switch (heroName)
        {

            case "juggernaut":                                                                            //巨魔
                Golbal.theCurrectHero = Golbal.CurrectHero.juggernaut;
                Hero = Instantiate(Juggernaut, GenerateHeroPos, transform.rotation);         //生成一个预制Juggernaut
                break;
            case "centaurWarrunner":                                                                      //半人马
                Golbal.theCurrectHero = Golbal.CurrectHero.centaurWarrunner;
                Hero = Instantiate(CentaurWarrunner, GenerateHeroPos, transform.rotation);    //生成一个预制CentaurWarrunner
                break;
            case "omniKnight":                                                                            //白牛
                Golbal.theCurrectHero = Golbal.CurrectHero.omniKnight;
                Hero = Instantiate(Omniknight, GenerateHeroPos, transform.rotation);         //生成一个预制Omniknight
                break;
            // A name that matches no prefab, such as "empty", spawns nothing and leaves Hero
            // holding its earlier value.
            default:
                Debug.Log("游戏结束！");
                break;
        }

    }
}

/*
 * Builds the endless level's scrolling map around the hero. Init caches the hero transform and
 * lays out the start floor, two middle floors, two grass and two tree pieces, four mountains, four
 * clouds and the score boards. After that, each Update extends floors, mountains and clouds ahead
 * of the hero, destroys the oldest ones behind it through FIFO queues, leapfrogs the grass and
 * trees, and raises difficulty with distance. GenerateGround picks the next floor from the
 * previous floor's name, then may add gold and monsters on it. The last-piece fields and
 * nextPosition, nextMountainPos and nextCloudPos carry state from one call to the next.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class LoadEndLessMap : MonoBehaviour {

    public Transform MapParent;                                                                     //地图的总父类
    public Transform MapColor;                                                                      //地图的颜色
    private float dayTime;                                                                          //计算昼夜时间  

    //英雄变量
    private Transform heroTransform;                                                                //传入英雄的坐标
    /// <summary>
    /// Set each frame to the hero's x position, which the difficulty tiers treat as meters run.
    /// </summary>
    private float heroRunMeters;                                                                    //英雄的距离

    //地板
    public Transform floorStart;                                                                    //出生点地板
    public Transform floorMid01;                                                                    //中段地板01
    public Transform floorMid02;                                                                    //中段地板02
    public Transform floorEnd;                                                                      //结束点地板   
    public Transform floorTopStart;                                                                 //空中跑道的出生地板
    public Transform[] floorsTopMid;                                                                //空中跑道的中部地板
    public Transform floorTopEnd;                                                                   //空中跑道的结束地板

    /// <summary>
    /// Both start at 10 and are replaced by Update's difficulty tiers; a value n gives a 1-in-n
    /// chance in GenerateGround.
    /// </summary>
    private int floorProbability01 = 10;                                                            //地板的概率01
    private int floorProbability02 = 10;                                                            //地板的概率02
    /// <summary>
    /// Holds the live floors in creation order, so Peek returns the oldest, leftmost floor and
    /// Dequeue removes it.
    /// </summary>
    private Queue<Transform> floorQueue;                                                            //地板的队列
    /// <summary>
    /// lastGround01 is the newest floor and lastGround02 the floor it is measured against; after
    /// each placement both point at the newest floor.
    /// </summary>
    private Transform lastGround01;                                                                 //记录最新的地板01
    private Transform lastGround02;                                                                 //记录最新的地板02
    /// <summary>
    /// Centre x of the newest floor; only x is ever changed, so y and z stay 0.
    /// </summary>
    private Vector3 nextPosition;                                                                   //下次创建的地板位置   

    //绿草
    public Transform Grass;                                                                         //"SmallGrasses"
    private Transform lastGrass01;                                                                  //记录最新的草01
    private Transform lastGrass02;                                                                  //记录最新的草02   
    public int grassPositionIncrease;                                                               //每次移动草的位位置的增量(20)

    //树
    public Transform Tree;                                                                          //树
    private Transform lastTree01;                                                                   //记录最近的树
    private Transform lastTree02;                                                                   //记录最近的树
    public int treePositionIncrease;                                                                //每次移动树的增量(20)

    //山

    public Transform[] mountain;                                                                    //山
    public float mountainMinSize;                                                                   //山的体积最小
    public float mountainMaxSize;                                                                   //山的体积最大
    private float mountainSize;                                                                     //山的体积
    private Vector3 mountainScale;                                                                  //山的缩放
    private Queue<Transform> mountainQueue;                                                         //山的队列
    private Transform lastMountain01;                                                               //上一次的山
    private Vector3 nextMountainPos;                                                                //下次创建的山的位置
    /// <summary>
    /// Each axis of a new mountain is drawn between the matching axes of these two vectors; x is
    /// added to the running position as a gap, while y and z are used as drawn.
    /// </summary>
    public Vector3 mountainPos01;                                                                   //山与山之间间距的最小值
    public Vector3 mountainPos02;                                                                   //山与山之间间距的最大值

    //云
    public Transform[] cloud;                                                                       //云
    public float cloudMinSize;                                                                      //云的体积最小
    public float cloudMaxSize;                                                                      //云的体积最大
    private float cloudSize;                                                                        //云的体积
    private Vector3 cloudScale;                                                                     //云的缩放
    private Queue<Transform> cloudQueue;                                                            //云的队列
    private Transform lastCloud01;                                                                  //上一次的云
    private Vector3 nextCloudPos;                                                                   //下次创建的云的位置
    /// <summary>
    /// Used like mountainPos01 and mountainPos02: x as a gap added to nextCloudPos.x, y and z as
    /// drawn values.
    /// </summary>
    public Vector3 cloudPos01;                                                                      //云与云之间间距的最小值
    public Vector3 cloudPos02;                                                                      //云与云之间间距的最大值

    //金币
    public Transform[] gold;                                                                        //金币
    /// <summary>
    /// A value n gives each new floor a 1-in-n chance of gold; 1 puts gold on every floor.
    /// </summary>
    public int goldProbability;                                                                     //概率出现的金币
    private Transform lastGold01;                                                                   //上一次的金币
    private Transform lastGold02;                                                                   //上上次的金币
    private Vector3 nextGoldPos;                                                                    //下次创建的金币位置
    public GameObject BoardScore;                                                                   //木板里显示分数的组建

    //怪物
    public Transform[] monsters;                                                                    //怪物
    private Vector3 nextPos_monster;                                                                //怪物的坐标
    /// <summary>
    /// A value n gives each new floor a 1-in-n chance of monsters; Update sets 2 or 1.
    /// </summary>
    private int monsterProbability;                                                                 //怪物出现的概率
    private Transform lastMonster01;                                                                //上一个生成的怪物
    /// <summary>
    /// Exclusive upper index into monsters, so monsters must hold at least 16 prefabs for the top
    /// tier.
    /// </summary>
    private int monsterLevelProbability;                                                            //怪物数量级概率


    public float destroyDistance;                                                                   //地板的销毁距离

    //创建start()
    private void Start()
    {
        MapColorLoop();
    }
    //随机地图颜色
    private void MapColorLoop()
    {
        // The overlay is shown first and hidden again by the default case: values 0 to 3 of
        // Random.Range(0, 10) tint it red, magenta, blue or yellow, so it shows with a 4-in-10
        // chance. The zero-duration DOColor applies the colour at once.
        MapColor.gameObject.SetActive(true);
        switch (UnityEngine.Random.Range(0, 10))
        {
            case 0:
                MapColor.GetComponent<SpriteRenderer>().DOColor(Color.red, 0);
                break;
            case 1:
                MapColor.GetComponent<SpriteRenderer>().DOColor(Color.magenta, 0);
                break;
            case 2:
                MapColor.GetComponent<SpriteRenderer>().DOColor(Color.blue, 0);
                break;
            case 3:
                MapColor.GetComponent<SpriteRenderer>().DOColor(Color.yellow, 0);
                break;
            default:
                MapColor.gameObject.SetActive(false);
                break;
        }
    }

    //起始端，初始化
    public void Init()
    {
        // The hero must already exist when Init runs, since its transform is cached here; Update
        // also relies on this field, the queues and the last pieces, which stay null until Init
        // sets them.
        heroTransform = MonoSingleton<LevelEndlessManager>.Instance.theLoadHero.Hero.transform;

        #region 生成地板
        floorQueue = new Queue<Transform>();

        // The start floor keeps its prefab position, while nextPosition starts at zero, so the
        // middle floors are placed as if the start floor were centred at x 0.
        lastGround02 = Instantiate(floorStart);

        lastGround02.parent = MapParent;
        floorQueue.Enqueue(lastGround02);

        //循环几次创建几块地板
        for (int i = 1; i <= 2; i++)
        {
            //生成地板01和02
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                // Picks one of the two middle floors with equal chance; the next lines move the
                // centre half of its width plus half of the previous floor's width, e.g. widths 12
                // and 8 move nextPosition.x by 10, so the edges meet.
                lastGround01 = Instantiate(floorMid01);
            }
            else
            {
                lastGround01 = Instantiate(floorMid02);
            }

            //获取核新地板的位置 = 前两地板的瓦片大小相加，除二，等于两地板中点
            nextPosition.x = nextPosition.x + (lastGround01.GetComponentInChildren<SpriteRenderer>().bounds.size.x + lastGround02.GetComponentInChildren<SpriteRenderer>().bounds.size.x) / 2;
            //将地板定位到计算出的新坐标
            lastGround01.localPosition = nextPosition;
            //设置父级
            lastGround01.parent = MapParent;
            //前置地板的记录方式
            lastGround02 = lastGround01;
            // Both lastGround fields now point at this floor, which the next iteration and
            // GenerateGround measure from.
            floorQueue.Enqueue(lastGround02);
        }
        #endregion

        #region 生成草
        //创建草 = 预设的草
        lastGrass01 = Instantiate(Grass);
        //创建草 = 预设的草
        lastGrass02 = Instantiate(Grass);
        //移动第二片草
        lastGrass02.Translate(grassPositionIncrease, 0, 0);
        #endregion

        #region 生成树
        //创建树 = 预设的树
        lastTree01 = Instantiate(Tree);
        //创建树 = 预设的树
        lastTree02 = Instantiate(Tree);
        //移动第二棵树
        lastTree02.Translate(treePositionIncrease, 0, 0);
        #endregion

        #region 生成山
        //创建 队列先进先出，来装山
        mountainQueue = new Queue<Transform>();
        //创建山的下一个x位置
        nextMountainPos.x = -200;

        //初始化山的体积（大小为Random.rang随机范围）
        mountainSize = Random.Range(mountainMinSize, mountainMaxSize);
        //山的缩放 = 统一的体积
        mountainScale = new Vector3(mountainSize, mountainSize, mountainSize);

        // Makes four mountains. nextMountainPos.x starts at -200 and each adds a gap between
        // mountainPos01.x and mountainPos02.x, and all four share the one scale drawn above. The
        // sorting order 100 - z * 10 draws mountains with smaller z in front, e.g. z 2 gives 80
        // and z 5 gives 50.
        for (int i = 1; i < 5; i++)
        {
            //生成山（随机山 = 随机预设山）
            lastMountain01 = Instantiate(mountain[Random.Range(0, mountain.Length)]);

            //下个山的x = 下个山的x + random山与山之间的坐标
            nextMountainPos.x += Random.Range(mountainPos01.x, mountainPos02.x);
            //下个山的y = random山与山之间的坐标
            nextMountainPos.y = Random.Range(mountainPos01.y, mountainPos02.y);
            //下个山的z = random山与山之间的坐标
            nextMountainPos.z = Random.Range(mountainPos01.z, mountainPos02.z);

            //下个山坐标 = 上面初始化过的总坐标
            lastMountain01.localPosition = nextMountainPos;
            //山级 = 山父级
            lastMountain01.parent = MapParent;
            //下个山的缩放 = 初始化过的总体积（长宽高）
            lastMountain01.localScale = mountainScale;
            //上个山的层级 = 100 - 上个山的z（坐标）* 10
            lastMountain01.GetComponentInChildren<SpriteRenderer>().sortingOrder = (int)(100 - lastMountain01.localPosition.z * 10);

            //存入队列先进先出，来装山
            mountainQueue.Enqueue(lastMountain01);
        }
        #endregion

        #region 生成云朵
        //创建 队列先进先出，来装云
        cloudQueue = new Queue<Transform>();
        //创建云的下一个x位置
        nextCloudPos.x = -200;

        //初始化云的体积（大小为Random.rang随机范围）
        cloudSize = Random.Range(cloudMinSize, cloudMaxSize);
        //云的缩放 = 统一的体积
        cloudScale = new Vector3(cloudSize, cloudSize, cloudSize);

        // Clouds follow the same steps as the mountains: four pieces from x -200, one shared scale
        // and the same z-based sorting order.
        for (int i = 1; i < 5; i++)
        {
            //生成云（随机云 = 随机预设云）
            lastCloud01 = Instantiate(cloud[Random.Range(0, cloud.Length)]);

            //下个云的x = 下个云的x + random云与云之间的坐标
            nextCloudPos.x += UnityEngine.Random.Range(cloudPos01.x, cloudPos02.x);
            //下个云的y = random云与云之间的坐标
            nextCloudPos.y = UnityEngine.Random.Range(cloudPos01.y, cloudPos02.y);
            //下个云的z = random云与云之间的坐标
            nextCloudPos.z = UnityEngine.Random.Range(cloudPos01.z, cloudPos02.z);

            //下个云坐标 = 上面初始化过的总坐标
            lastCloud01.localPosition = nextCloudPos;
            //云级 = 云父级
            lastCloud01.parent = MapParent;
            //下个云的缩放 = 初始化过的总体积（长宽高）
            lastCloud01.localScale = cloudScale;
            //上个云的层级 = 100 - 上个云的z（坐标）* 10
            lastCloud01.GetComponentInChildren<SpriteRenderer>().sortingOrder = (int)(100 - lastCloud01.localPosition.z * 10);

            //存入队列先进先出，来装云
            cloudQueue.Enqueue(lastCloud01);
        }
        #endregion

        #region 生成排行榜板子
        InitBoardScore();
        #endregion

    }
    #region 添加排行榜板子上的分数

    //添加排行榜板子上的分数
    private void InitBoardScore()
    {
        //id为score的一个date
        DateBase.Date score = DateBase.db.SelectKey<DateBase.Date>("dates", "score");
        //id为hero_CW的一个date
        DateBase.Date centaurWarrunner = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_centaurWarrunner");

        //如果拥有该英雄
        if ((bool)centaurWarrunner["isHave"])
        {
            // The stored score doubles as a position: the board is spawned at world x equal to the
            // score, the same scale on which Update measures distance as the hero's x.
            int centaurWarrunnerScore = (int)score["centaurWarrunner"];

            //如果当前读取的英雄（CW），跑的最远距离>0
            if (centaurWarrunnerScore > 0)
            {
                //生成分数答板 = Instantiate预设的分数板（分数板坐标）
                GameObject centaurWarrunner_boardScore = Instantiate(BoardScore, new Vector3(centaurWarrunnerScore, 0, 0), Quaternion.identity);
                //将分数板上的头像设为该英雄的头像
                centaurWarrunner_boardScore.transform.Find("headIcon").GetComponent<SpriteRenderer>().sprite = Golbal.GetSprite("ui/hero/centaurWarrunner");
            }
        }

        // Same steps for each hero: a board appears only for an owned hero with a score above
        // zero, and its headIcon child gets that hero's sprite.
        DateBase.Date juggernaut = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_juggernaut");
        if ((bool)juggernaut["isHave"])
        {
            int juggernautScore = (int)score["juggernaut"];

            if (juggernautScore > 0)
            {
                GameObject juggernaut_boardScore = Instantiate(BoardScore, new Vector3(juggernautScore, 0, 0), Quaternion.identity);
                juggernaut_boardScore.transform.Find("headIcon").GetComponent<SpriteRenderer>().sprite = Golbal.GetSprite("ui/hero/juggernaut");
            }
        }

        DateBase.Date omniKnight = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_omniKnight");
        if ((bool)omniKnight["isHave"])
        {
            int omniKnightScore = (int)score["omniKnight"];

            if (omniKnightScore > 0)
            {
                GameObject omniKnight_boardScore = Instantiate(BoardScore, new Vector3(omniKnightScore, 0, 0), Quaternion.identity);
                omniKnight_boardScore.transform.Find("headIcon").GetComponent<SpriteRenderer>().sprite = Golbal.GetSprite("ui/hero/omniKnight");
            }
        }
    }
    #endregion

    //逻辑端
    void Update()
    {
        #region 每次刷新地板
        //如果最新地板的x位置 - 英雄的x位置 < 30，则刷新
        if ((lastGround01.localPosition.x - heroTransform.position.x) < 30)
        {
            // New floors are added while the newest floor's centre is less than 30 units ahead of
            // the hero; only one is made per frame, so the lead is rebuilt over the following
            // frames.
            GenerateGround();
        }

        //如果英雄的位置大于地板的位置则删除
        if (floorQueue.Peek().localPosition.x + destroyDistance < heroTransform.position.x)
        {
            // At most one old floor is removed per frame, the oldest and leftmost in the queue.
            DestroyGround();
        }
        #endregion

        #region 刷新草
        // Grass and trees use two pieces that leapfrog: once the hero is more than 100 past a
        // piece, it moves by twice the increase and lands past the other piece. With an increase
        // of 20, pieces at 0 and 20 move to 40 and 60 in turn.
        if (heroTransform.position.x - lastGrass01.position.x > 100)
        {
            lastGrass01.Translate(grassPositionIncrease * 2, 0, 0);
        }
        if (heroTransform.position.x - lastGrass02.position.x > 100)
        {
            lastGrass02.Translate(grassPositionIncrease * 2, 0, 0);
        }
        #endregion

        #region 刷新树
        if (heroTransform.position.x - lastTree01.position.x > 100)
        {
            lastTree01.Translate(treePositionIncrease * 2, 0, 0);
        }
        if (heroTransform.position.x - lastTree02.position.x > 100)
        {
            lastTree02.Translate(treePositionIncrease * 2, 0, 0);
        }
        #endregion

        #region 刷新山(神之世界)
        // Mountains keep a 200-unit lead over the hero and are destroyed 200 units behind it, with
        // at most one of each per frame.
        if ((lastMountain01.localPosition.x - heroTransform.position.x) < 200)
        {
            GeneraterMountain();
        }

        if (mountainQueue.Peek().localPosition.x + 200 < heroTransform.position.x)
        {
            DestroyMountain();
        }
        #endregion

        #region 刷新云
        // Clouds use the same 200-unit lead and removal distance as the mountains.
        if ((lastCloud01.localPosition.x - heroTransform.position.x) < 200)
        {
            GeneraterCloud();
        }

        if (cloudQueue.Peek().localPosition.x + 200 < heroTransform.position.x)
        {
            DestroyCloud();
        }
        #endregion

        #region 刷新难度

        // The tiers below set the chances GenerateGround uses: lower floor values bring more floor
        // ends and top-floor runs, and a higher monster level allows later entries of monsters.
        // Past 5000, monsterProbability 1 puts monsters on every new floor.
        heroRunMeters = heroTransform.position.x;

        if (heroRunMeters <= 500)
        {
            monsterProbability = 2;                                                                   //在0-500米
            monsterLevelProbability = 5;                                                                //怪物级别的范围
            floorProbability01 = 7;
            floorProbability02 = 7;
        }
        else if (heroRunMeters > 500 && heroRunMeters < 1500)
        {
            monsterProbability = 2;                                                                    //在500-1500米时
            monsterLevelProbability = 8;
            floorProbability01 = 6;
            floorProbability02 = 6;
        }
        else if (heroRunMeters > 1500 && heroRunMeters < 3000)
        {
            monsterProbability = 2;                                                                    //在1500-3000米时
            monsterLevelProbability = 12;
            floorProbability01 = 5;
            floorProbability02 = 5;
        }
        else if (heroRunMeters > 3000 && heroRunMeters < 5000)
        {
            monsterProbability = 2;                                                                    //在3000-5000米时
            monsterLevelProbability = 14;
            floorProbability01 = 4;
            floorProbability02 = 4;
        }
        else if (heroRunMeters > 5000)
        {
            monsterProbability = 1;                                                                    //在5000米以上
            monsterLevelProbability = 16;
            floorProbability01 = 3;
            floorProbability02 = 3;
        }
        #endregion
    }

    //刷新地板
    private void GenerateGround()
    {
        #region 刷新地板
        // The next floor depends on the previous one's name, which Unity gives as the prefab name
        // plus "(Clone)", so the prefabs in floorsTopMid must be named floorTopMid00 to
        // floorTopMid02 to match. Ground floors lead to a floorEnd, a top run or another middle
        // floor; a floorEnd is always followed by a start floor; a top run continues until
        // floorTopEnd.
        switch (lastGround02.name)
        {
            case "floorStart(Clone)":
            case "floorMid01(Clone)":
            case "floorMid02(Clone)":
            case "floorTopEnd(Clone)":
                // The chances chain: with both values at 7, floorEnd comes 1 time in 7,
                // floorTopStart 6 in 49, and the remaining 36 in 49 split evenly between the two
                // middle floors.
                if (UnityEngine.Random.Range(0, floorProbability01) == 0)
                {
                    lastGround01 = Instantiate(floorEnd);
                }
                else if (UnityEngine.Random.Range(0, floorProbability02) == 0)
                {
                    lastGround01 = Instantiate(floorTopStart);
                }
                else if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    lastGround01 = Instantiate(floorMid01);
                }
                else
                {
                    lastGround01 = Instantiate(floorMid02);
                }
                nextPosition.x = nextPosition.x + (lastGround01.GetComponentInChildren<SpriteRenderer>().bounds.size.x +
                                   lastGround02.GetComponentInChildren<SpriteRenderer>().bounds.size.x) / 2;
                break;
            case "floorEnd(Clone)":
                lastGround01 = Instantiate(floorStart);
                // After a floorEnd the spacing uses the collider widths and adds Random.Range(4,
                // 6), an int draw of 4 or 5, as a gap between the collider edges.
                nextPosition.x += (lastGround01.GetComponentInChildren<BoxCollider2D>().size.x + lastGround02.GetComponentInChildren<BoxCollider2D>().size.x) / 2 + Random.Range(4, 6);
                break;
            case "floorTopStart(Clone)":
            case "floorTopMid00(Clone)":
            case "floorTopMid01(Clone)":
            case "floorTopMid02(Clone)":
                // Each further top floor has a 1-in-floorProbability02 chance of being
                // floorTopEnd, after which the next choice uses the ground cases again.
                if (Random.Range(0, floorProbability02) == 0)
                {
                    lastGround01 = Instantiate(floorTopEnd);
                }
                else
                {
                    lastGround01 = Instantiate(floorsTopMid[UnityEngine.Random.Range(0, floorsTopMid.Length)]);
                }
                nextPosition.x = nextPosition.x + (lastGround01.GetComponentInChildren<SpriteRenderer>().bounds.size.x +
                                  lastGround02.GetComponentInChildren<SpriteRenderer>().bounds.size.x) / 2;
                break;
        }
        // The floor is still unparented here, so localPosition is a world position, and setting
        // parent afterwards keeps it.
        lastGround01.localPosition = nextPosition;
        lastGround01.parent = MapParent;
        lastGround02 = lastGround01;
        // The new floor becomes the reference for the next call and joins the destroy queue. Gold
        // below sits at the floor's centre x and half its collider height, with z left at 0.
        floorQueue.Enqueue(lastGround01);
        #endregion

        #region 刷新金币
        //随机生成一个0到goldProbability的数为0，则生成金币
        if (Random.Range(0, goldProbability) == 0)
        {
            //获取出生地板的x坐标赋值给金币的x坐标
            nextGoldPos.x = nextPosition.x;
            //从地板中获取出生地图的高度,赋值给金币的y坐标
            nextGoldPos.y = lastGround01.GetComponentInChildren<BoxCollider2D>().size.y / 2;
            //随机选取一种金币
            lastGold01 = Instantiate(gold[UnityEngine.Random.Range(0, gold.Length)]);
            //随机金币在x,y位置
            lastGold01.localPosition = nextGoldPos;
            //金币的父类是地图
            lastGold01.parent = MapParent;
        }
        #endregion

        #region 刷新怪物

        //每次生成地板时,随机生成一个0-2以下的数(1/2能够出怪物)
        if (UnityEngine.Random.Range(0, monsterProbability) == 0)
        {
            //1个或2个怪
            int monsterCount = UnityEngine.Random.Range(1, 3);
            // One or two monsters (int Range(1, 3)) are placed 4 to 8 units left of the new
            // floor's centre and 3 to 4 units up. The prefab index is drawn below
            // monsterLevelProbability, so only the first 5 appear up to 500 and all 16 past 5000.
            for (int i = 1; i <= monsterCount; i++)
            {
                //在新地板上随机生成x-8到x-4米处(由于地板是从左往右刷新,x在右侧一直增加),y须要更高才能在地面
                nextPos_monster = new Vector3(UnityEngine.Random.Range(nextPosition.x - 8, nextPosition.x - 4), UnityEngine.Random.Range(3f, 4f), 0);
                //随机刷出一种级别的怪
                lastMonster01 = Instantiate(monsters[Random.Range(0, monsterLevelProbability)], nextPos_monster, Quaternion.Euler(0, 0, 0));
                //怪物的父类是地图
                lastMonster01.parent = MapParent;
            }
        }

        #endregion
    }

    //刷新山
    private void GeneraterMountain()
    {
        // A new size is drawn for each mountain and used for the x scale, while the y and z scale
        // are set to mountainMinSize.
        mountainSize = UnityEngine.Random.Range(mountainMinSize, mountainMaxSize);
        mountainScale = new Vector3(mountainSize, mountainMinSize, mountainMinSize);

        //1/30的概率额外拉开100-200的间距
        if (UnityEngine.Random.Range(0, 30) == 0)
        {
            // With a 1-in-30 chance, an extra gap of 100 to 199 (an int draw) is added before the
            // usual spacing.
            nextMountainPos.x += UnityEngine.Random.Range(100, 200);
        }
        lastMountain01 = Instantiate(mountain[UnityEngine.Random.Range(0, mountain.Length)]);

        nextMountainPos.x += UnityEngine.Random.Range(mountainPos01.x, mountainPos02.x);
        nextMountainPos.y = UnityEngine.Random.Range(mountainPos01.y, mountainPos02.y);
        nextMountainPos.z = UnityEngine.Random.Range(mountainPos01.z, mountainPos02.z);

        lastMountain01.localPosition = nextMountainPos;
        lastMountain01.parent = MapParent;
        lastMountain01.localScale = mountainScale;
        // Here the sorting order is 1000 - z * 10, e.g. z 2 gives 980.
        lastMountain01.GetComponentInChildren<SpriteRenderer>().sortingOrder = (int)(1000 - lastMountain01.localPosition.z * 10);

        mountainQueue.Enqueue(lastMountain01);
    }

    //刷新云朵
    private void GeneraterCloud()
    {
        // Clouds repeat the mountain steps without the extra gap: a per-cloud x scale, y and z at
        // cloudMinSize, and order 1000 - z * 10.
        cloudSize = UnityEngine.Random.Range(cloudMinSize, cloudMaxSize);
        cloudScale = new Vector3(cloudSize, cloudMinSize, cloudMinSize);

        lastCloud01 = Instantiate(cloud[UnityEngine.Random.Range(0, cloud.Length)]);

        nextCloudPos.x += UnityEngine.Random.Range(cloudPos01.x, cloudPos02.x);
        nextCloudPos.y = UnityEngine.Random.Range(cloudPos01.y, cloudPos02.y);
        nextCloudPos.z = UnityEngine.Random.Range(cloudPos01.z, cloudPos02.z);

        lastCloud01.localPosition = nextCloudPos;
        lastCloud01.parent = MapParent;
        lastCloud01.localScale = cloudScale;
        lastCloud01.GetComponentInChildren<SpriteRenderer>().sortingOrder = (int)(1000 - lastCloud01.localPosition.z * 10);

        cloudQueue.Enqueue(lastCloud01);
    }


    //销毁旧地板
    private void DestroyGround()
    {
        // Destroy removes the object at the end of the frame, while the transform leaves the queue
        // at once.
        Destroy(floorQueue.Dequeue().gameObject);
    }

    //销毁旧山
    private void DestroyMountain()
    {
        Destroy(mountainQueue.Dequeue().gameObject);
    }

    //销毁旧云朵
    private void DestroyCloud()
    {
        Destroy(cloudQueue.Dequeue().gameObject);
    }

}

/*
 * Scene UI handlers; only BackToMain acts, loading "main" through Golbal.
 */
using UnityEngine;

public class MonsterUI : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }
    public void ClickMonster()
    {
    }

    public void BackToMain()
    {
        Golbal.LoadScene("main");
    }
}

/*
 * Holds the experience table and turns full experience into a level up. When exp reaches the
 * current level's entry, LevelUpCheck clamps exp and starts the evolution effect, unless a boss is
 * present or the state is final. Update then waits for CEvolution to clear evolutionFlg before it
 * raises the level and saves.
 */
using UnityEngine;

public class CExpController : MonoBehaviour
{
    /// <summary>
    /// Static and filled by CExpTableReader; entry n is the exp at which level n is full.
    /// </summary>
    public static int[] expTable = null;

    
    private bool levelUpFlg;

    private CEvolution _evolutionEffect = null;
    private CBossController _bossController = null;


	
	void Update ()
    {
        if (levelUpFlg && !evolutionEffect.evolutionFlg)
        {
            levelUpFlg = false;

            LevelUp();

            CSaveData.Save();
        }
	}

    public void LevelUpCheck()
    {
        if (CSaveData.data.exp >= expTable[CSaveData.data.level])
        {
            if (bossController.Boss == null && !CheckMaxLevel())
            {
                levelUpFlg             = true;
                evolutionEffect.evolutionFlg = true;
            }


            // Runs even when the level up is blocked, so exp 120 against an entry of 100 is set to
            // 100 whether or not the level up starts.
            ExpCounterStop();
        }
    }

    /// <summary> level up. </summary>
    private void LevelUp()
    {
        CSaveData.data.exp = 0;
        CSaveData.data.level++;
    }

    public bool CheckMaxLevel()
    {
        bool resultFlg = false;

        // Final evolution states, matching those CEvolution.Evolution leaves unchanged.
        switch (CSaveData.data.evolutionState)
        {
            case 12:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
                resultFlg = true;
                break;
        }

        return resultFlg;
    }

    /// <summary> exp stop. </summary>
    public void ExpCounterStop()
    {
        CSaveData.data.exp = expTable[CSaveData.data.level];
    }

    public void allocExpTable(int arrayNum)
    {
        expTable = new int[arrayNum];
    }


    #region getter / setter

    public int[] ExpTable
    {
        get
        {
            return expTable;
        }
        set
        {
            expTable = value;
        }
    }

    #endregion


    #region private property

    private CEvolution evolutionEffect
    {
        get
        {
            return _evolutionEffect??(_evolutionEffect = GameObject.Find("player").GetComponent<CEvolution>());
        }
    }

    private CBossController bossController
    {
        get
        {
            return _bossController??(_bossController = GameObject.Find("GameController").GetComponent<CBossController>());
        }
    }

    #endregion
}

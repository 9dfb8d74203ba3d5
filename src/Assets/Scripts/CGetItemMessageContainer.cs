/*
 * Holds weighted sprite names and picks one at random, with each weight's share of the total
 * giving its odds.
 */
using System.Collections.Generic;

public class CGetItemMessageContainer
{
    readonly List<CGetItemMessageModel> getItemMessageModelList;

    public CGetItemMessageContainer() {
        this.getItemMessageModelList = new List<CGetItemMessageModel>();
    }

    public void AddData(int probability, string textureName) {
        getItemMessageModelList.Add(new CGetItemMessageModel(probability, textureName));
    }

    public string GetLotteryResultTextureName() {
        // 全確率値
        int allProbabilityValue = 0;
        for (int ii = 0; ii < getItemMessageModelList.Count; ii++) {
            allProbabilityValue += getItemMessageModelList[ii].probability;
        }

        // 抽選値
        int lotteryValue = UnityEngine.Random.Range(0, allProbabilityValue);

        int probabilityValue = 0;
        for (int ii = 0; ii < getItemMessageModelList.Count; ii++) {
            probabilityValue += getItemMessageModelList[ii].probability;

            // contains
            if (lotteryValue < probabilityValue) {
                return getItemMessageModelList[ii].messageSpriteName;
            }
        }
        // Reached when the list is empty or all weights are zero.
        return null;
    }

    private class CGetItemMessageModel
    {

        public int probability {
            get { return _probability; }
        }

        public string messageSpriteName {
            get { return _messageSpriteName; }
        }

        /// <summary>
        /// Weights are ints, and only their relative size matters.
        /// </summary>
        readonly int _probability;
        readonly string _messageSpriteName;


        private CGetItemMessageModel() {}

        public CGetItemMessageModel(int probability, string messageSpriteName) 
        {
            this._probability = probability;
            this._messageSpriteName = messageSpriteName;
        }
    }
}

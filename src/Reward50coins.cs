using UnityEngine;

using Devdog.QuestSystemPro;

using Devdog.QuestSystemPro.UI;

using Devdog.InventoryPro;



    /// <summary>
    /// Gives the player a fixed amount of coins as quest reward.
    /// </summary>
    [System.Serializable]
    public class Reward50coins : IRewardGiver
    {

        public virtual RewardRowUI rewardUIPrefab
        {
            get { return QuestManager.instance.settingsDatabase.defaultRewardRowUI; }
        }


        /// <summary>
        /// Check if the reward can be given.
        /// </summary>
        /// <param name="quest"></param>
        /// <returns></returns>
        public ConditionInfo CanGiveRewards(Quest quest)
        {

            Debug.Log("Mygiverewards CanGiverRewards: " + quest.ID);



            // No condition; the reward is always allowed.
            return ConditionInfo.success;
        }

        /// <summary>
        /// Give the reward.
        /// </summary>
        /// <param name="quest"></param>
        public void GiveRewards(Quest quest)
        {

            // 50 coins.
            int cantidad=50;

            // Display text is the amount followed by entry 118 of TEXT.
            VariablesGlobales.RecompensaQuest=cantidad+" "+VariablesGlobales.TEXT[118];
            
            Debug.Log("Mygiverewards quest: "+quest.name+" "+ quest.ID); 
            
            // Currency id 1; the amount is passed as float.
            InventoryManager.AddCurrency(1, (float)cantidad); // añadimos la cantidad al monedero
            moduloscomunes.PlaySoundMonedas();

        }

    }

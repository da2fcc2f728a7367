/*
 * current loads the saved model on first use and caches it; Load always rereads PlayerPrefs,
 * replaces the cached instance, and starts empty when nothing is saved. FinishStage records a
 * cleared result, sets its flags and saves at once.
 */
using UnityEngine;

namespace Hover.Models {

    /// <summary>
    /// The player's records, saved in PlayerPrefs as JSON.
    /// </summary>
    public class UserModel {

        static UserModel		s_current;

        public PlayRecords		playRecords = new PlayRecords();

        public static UserModel current
        {
            get { return s_current != null ? s_current : Load(); }
        }

        public static UserModel Load()
        {
            string json = PlayerPrefs.GetString("UserModel", "");
            s_current = json == "" ? new UserModel() : JsonUtility.FromJson<UserModel>(json);
            return s_current;
        }

        public void FinishStage(Result result)
        {
            // A failed run leaves both flags false and saves nothing.
            if(!result.cleared)
            {
                return;
            }
            var record = playRecords.Find(result.stage);
            result.isFirstClear = record == null;
            if(record == null)
            {
                record = new PlayRecords.StageRecord { stage = result.stage.id };
                playRecords.stages.Add(record);
            }
            // The comparison is strict: with a record of 1000, a score of 1000 is not a best, and
            // a first clear scoring 0 is not one either.
            result.isBestScore = result.score > record.score;
            if(result.isBestScore)
            {
                record.score = result.score;
            }
            PlayerPrefs.SetString("UserModel", JsonUtility.ToJson(this));
            PlayerPrefs.Save();
        }
    }
}

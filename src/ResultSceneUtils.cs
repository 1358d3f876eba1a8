/*
 * Runs once when the result scene starts. It compares the session score with the song's stored
 * best to work out a cash reward, and saves a new best unless in learn mode. It then shows the
 * cash, percentage and star sprites, and resets the result variables to -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultSceneUtils : MonoBehaviour
{
    public Sprite[] stars;
    void Start()
    {
        ISongSource db = SongTextDatabase.Instance();
        SongModel song = db.GetSongById(SongVariables.currentSongId);
        int cash = 0;
        UniRateGUIScript.StartRating(SongVariables.resultScore);
        // Only a strictly higher score counts as a new best; an equal score falls to the smaller
        // reward.
        if (SongVariables.resultScore > song.Percentage)
        {
            // A new best pays a quarter of the improvement in integer division, for example 90
            // over 50 pays 10.
            cash = (SongVariables.resultScore - song.Percentage)/4;
            song.Percentage = SongVariables.resultScore;
            song.Stars = SongVariables.resultStars;
            // In learn mode the song object is updated but not written back, so the stored best
            // does not change.
            if (!SongVariables.learn)
            {
                db.AddOrReplaceSong(song);
            }
        }
        else
        {
            // Otherwise the reward is an eighth of the score, for example 40 pays 5.
            cash = SongVariables.resultScore / 8;
        }
        PaymentVariables.AddPlayersCash(cash);

        GameObject.Find("Cash").GetComponent<Text>().text = cash.ToString();
        // Sprite index 0 is shown for earned stars and index 1 for the rest, in the order LoadAll
        // returns them.
        stars = Resources.LoadAll<Sprite>("SongStars");


        GameObject.Find("SongTitle").GetComponent<Text>().text = song.Name;
        GameObject.Find("Author").GetComponent<Text>().text = song.Author;
        GameObject.Find("Percentage").GetComponent<Text>().text = SongVariables.resultScore + "%";
        if (SongVariables.resultStars == 3)
        {
            GameObject.Find("Star1").GetComponent<Image>().sprite = stars[0];
            GameObject.Find("Star2").GetComponent<Image>().sprite = stars[0];
            GameObject.Find("Star3").GetComponent<Image>().sprite = stars[0];
        }
        else if (SongVariables.resultStars == 2)
        {
            GameObject.Find("Star1").GetComponent<Image>().sprite = stars[0];
            GameObject.Find("Star2").GetComponent<Image>().sprite = stars[0];
            GameObject.Find("Star3").GetComponent<Image>().sprite = stars[1];
        }
        else if (SongVariables.resultStars == 1)
        {
            GameObject.Find("Star1").GetComponent<Image>().sprite = stars[0];
            GameObject.Find("Star2").GetComponent<Image>().sprite = stars[1];
            GameObject.Find("Star3").GetComponent<Image>().sprite = stars[1];
        }
        else
        {
            GameObject.Find("Star1").GetComponent<Image>().sprite = stars[1];
            GameObject.Find("Star2").GetComponent<Image>().sprite = stars[1];
            GameObject.Find("Star3").GetComponent<Image>().sprite = stars[1];
        }

        // The reset keeps a later visit from reusing this result.
        SongVariables.resultScore = -1;
        SongVariables.resultStars = -1;
    }

}

/*
 * Shows the two assigned score objects 0.833 seconds after the component starts.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LoadScores : MonoBehaviour
{
    public GameObject score;
    public GameObject highscore;

    public virtual IEnumerator Start()
    {
        // Unity runs this Start as a coroutine, so the wait doesn't block the frame.
        yield return new WaitForSeconds(0.833f);
        score.SetActive(true);
        highscore.SetActive(true);
    }

    public virtual void Main()
    {
    }
}

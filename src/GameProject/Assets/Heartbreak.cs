/*
 * Loads one of two named scenes; only changescene also resets time scale to one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Heartbreak : MonoBehaviour
{
    public void changescene()
    {
        SceneManager.LoadScene("DeJaVu");
        Time.timeScale = 1;
    }
    public void revertscene()
    {
        SceneManager.LoadScene("SampleScene");
    }
}

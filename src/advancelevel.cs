using UnityEngine.SceneManagement;
using UnityEngine;

public class advancelevel : MonoBehaviour
{
    public int currentlevel;
    public Scene nextlevel;
    public Scene curlevel;
    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        curlevel = SceneManager.GetActiveScene();
        currentlevel = curlevel.buildIndex;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Loads the next scene by build index, which needs the scenes to be in order in the build
    /// settings.
    /// </summary>
    void advancenext()
    {
        SceneManager.LoadSceneAsync(currentlevel + 1, LoadSceneMode.Single);
        SceneManager.UnloadSceneAsync(currentlevel);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            advancenext();
        }
    }
}

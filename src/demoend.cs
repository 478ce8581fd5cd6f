using UnityEngine;

public class demoend : MonoBehaviour
{
    public Canvas demo_ui;

    private simplesearch checkboss;
    // Start is called before the first frame update
    void Start()
    {
        checkboss = GetComponent<simplesearch>();
        demo_ui = GameObject.Find("demoend_ui").GetComponent<Canvas>();
    }

    /// <summary>
    /// Destroying this object, the boss, pauses the game and shows the end screen.
    /// </summary>
    void OnDestroy()
    {
        Time.timeScale = 0;
        demo_ui.enabled = true;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the last crash's coin count, refreshed every frame.
/// </summary>
[RequireComponent(typeof(Text))]
public class ScoresText : MonoBehaviour {
    Text t;
    // Use this for initialization
    void Start()
    {
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        t.text = BSingleton<BGameLogics>.Instance.Scores.ToString();
    }
}

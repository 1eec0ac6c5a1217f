using UnityEngine;

/// <summary>
/// Holds the press position that Drag and Drag1 put their object back to. The instance is made on
/// first use and kept across scene loads.
/// </summary>
public class GameManager : MonoBehaviour {

    static GameManager instance;
    public Vector3 is_old_position;

    public static GameManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = new GameObject("GameManager").AddComponent<GameManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
}

using UnityEngine;

/// <summary>
/// The game scene: the town and the backdrop shown while the town is hidden. Loaded from its view on
/// first use.
/// </summary>
public class GameScene : MonoBehaviour
{
    static GameScene _instance;

    public static GameScene instance
    {
        get
        {
            if (_instance == null)
            {
                Resourcer.GetGameObject(ResConfig.SCENE_GAME);
            }
            return _instance;
        }
    }

    public GameObject townScene;
    public GameObject bg;

    void Awake()
    {
        _instance = this;
    }
}

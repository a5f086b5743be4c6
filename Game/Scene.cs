using UnityEngine;

/// <summary>
/// The UI scene: its cameras and the layer the UI goes under. Loaded from its view on first use.
/// </summary>
public class Scene : MonoBehaviour
{
    static Scene _instance;

    public static Scene Instance
    {
        get
        {
            if (_instance == null)
            {
                Resourcer.GetGameObject(ResConfig.GUI_SCENE_GAME);
            }
            return _instance;
        }
    }

    public Camera uiCamera2D;
    public Camera uiFxCamera;
    public GameObject uiLayer2D;

    void Awake()
    {
        _instance = this;
    }
}

/*
 * Base class for NGUI windows that open with a scale-up animation over an optional mask and go
 * back to the pool when closed. Settings come from a Layout_Panel on the same object. OnEnable
 * runs _Birth, which records child depths, builds the mask, stacks depths and starts the _Popup
 * coroutine. The hooks run in the order _PreStart, _Init, _Inited, _Opened, and PreRecycle undoes
 * this work and calls _Dispose. Static lists shared by all panels track the open stack: their
 * counts set depths, and they decide which lower panels, the town scene and the game scene are
 * moved away or hidden.
 */
using UnityEngine;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// 窗体基类，实现动画效果弹出
/// 命名规范：类名与原文件名一致
/// 编码规范：需要实现的接口前加'_'符合
/// </summary>
public class Panel : MonoBehaviour
{
    // 背景名称
    public const string MASK_NAME = "BG12";

    // 动画时间
    public const float popOutTime = 0.3f;

    // 动画类型
    public const EaseType popOutType = EaseType.easeInOutBack;

    // 起始深度
    public const int BASE_DEPTH = 5;

    // 每个窗体深度级数
    public const int EACH_POPUP_DEPTH = 5;

    UIPanel _uiPanel;

    // 保存各级Panel原始深度
    IDictionary<UIPanel, int> _homeDepth = new Dictionary<UIPanel, int>();

    /// <summary>
    /// Found through Pool.GetComponent on first use and cached; every layout property reads or
    /// writes it.
    /// </summary>
    private Layout_Panel _cachedLayout;

    private Layout_Panel _layout
    {
        get
        {
            if (_cachedLayout == null)
            {
                _cachedLayout = Pool.GetComponent<Layout_Panel>(gameObject);
            }
            return _cachedLayout;
        }
    }

    // 是否是弹出框
    public bool isPopup
    {
        get
        {
            return _layout.isPopup;
        }

        set
        {
            _layout.isPopup = value;
        }
    }

    public bool hasMask
    {
        get
        {
            return _layout.hasMask;
        }

        set
        {
            _layout.hasMask = value;
        }
    }

    // 遮罩层位置是否固定
    public bool isMaskFixed
    {
        get
        {
            return _layout.isMaskFixed;
        }
    }

    // 遮罩层
    GameObject _mask;

    public GameObject Mask
    {
        get
        {
            return _mask;
        }
    }

    // 当前被禁用按钮
    GameObject _disableTouch;

    public GameObject disableTouch
    {
        get
        {
            return _disableTouch;
        }
    }

    // 遮罩偏移量
    protected Vector2 _maskOffset = new Vector2(100, 100);

    public bool canPool
    {
        get
        {
            return _layout.canPool;
        }
    }

    public bool shouldHideScene
    {
        get
        {
            return _layout.shouldHideScene;
        }
    }

    // 所有的弹出框队列
    static List<Panel> _allPanels = new List<Panel>();

    /// <summary>
    /// Panels that are neither fixed-depth nor alerts, in opening order. Their count sets the depth
    /// of the next panel and its mask, and tk2d buttons ignore touch while any are listed.
    /// </summary>
    public static List<Panel> allPanels
    {
        get
        {
            return _allPanels;
        }
    }

    static List<Panel> _allPanelsWithFixDepth = new List<Panel>();

    public static List<Panel> allPanelsWithFixDepth
    {
        get
        {
            return _allPanelsWithFixDepth;
        }
    }

    /// <summary>
    /// Opened panels that are neither fixed-depth nor alerts, with the last entry on top; a
    /// reopened panel moves to the end. It is walked top-down to hide and restore the panels
    /// beneath one that hides its parents.
    /// </summary>
    public static IList<Panel> showingPanelsList = new List<Panel>();

    // 是否是提示，每个panel 设置
    protected virtual bool _isAlert
    {
        get { return false; }
    }

    // 是否固定深度，每个panel 设置
    protected virtual bool _fixDepth
    {
        get { return false; }
    }

    // 是否模糊其他，每个panel 设置
    protected virtual bool _blurOther
    {
        get { return false; }
    }

    protected virtual bool _isHideMainCity
    {
        get { return _layout.shouldHideMainCity; }
    }

    // 是否不显示下级窗口
    protected virtual bool _isHideParenetPanel
    {
        get { return _layout.shouldHideParenetPanel; }
    }

    protected void Awake()
    {
    }

    /// <summary>
    /// 刷新深度
    /// </summary>
    protected void OnEnable()
    {
        // A panel hidden under a newer blurred panel is reactivated without _Birth: it keeps its
        // depth, lists and mask, and only shows the mask again.
        if (justHide)
        {
            _CheckShowGameScene();
            if (_mask != null)
            {
                _mask.SetActive(true);
            }
            return;
        }
        _Birth();
        gameObject.transform.localPosition = Vector3.zero;

        if (_isHideMainCity)
        {
            if (GameScene.instance.townScene)
            {
                GameScene.instance.townScene.transform.localPosition = hidePanelPosition;
            }
            if (CameraControl.instance.dragger)
            {
                CameraControl.instance.dragger.isDragging = false;
            }
            GameScene.instance.bg.SetActive(true);
        }

        if (!_fixDepth && !_isAlert)
        {
            if (showingPanelsList.Contains(this))
            {
                showingPanelsList.Remove(this);
            }
            showingPanelsList.Add(this);
        }

        if (_isHideParenetPanel)
        {
            // Starting at Count - 2 skips the last entry, which is this panel when it was just
            // added above.
            for (int i = showingPanelsList.Count - 2; i >= 0; i--)
            {
                if (null != showingPanelsList[i])
                {
                    // -hidePanelPosition.y is +1000000, so the lower panel is pushed far
                    // off-screen upward while its x and z are kept.
                    showingPanelsList[i].transform.localPosition = new Vector3(showingPanelsList[i].transform.localPosition.x, -hidePanelPosition.y, showingPanelsList[i].transform.localPosition.z);
                    if (showingPanelsList[i]._isHideParenetPanel)
                    {
                        // The walk stops after the nearest panel that hides its own parents, since
                        // the panels below it were pushed away when that one opened.
                        break;
                    }
                }

            }

        }
    }

    // 场景是否初始化过
    bool _isStarted = false;

    // 出生时状态初始化
    void _Birth()
    {
        _isInitedComplete = false;
        // UICamera.disableTouch is static, so all NGUI input stays blocked until _Popup finishes,
        // or until OnDisable or PreRecycle end an unfinished opening.
        DisableTouch();
        _uiPanel = GetComponent<UIPanel>();
        _PreStart();
        // Original child depths are recorded only on the first birth. Later births add the offset
        // to these base values, so depths don't grow each time a pooled panel reopens; adding the
        // same UIPanel a second time would throw.
        if (!_isStarted)
        {
            UIPanel[] panels = GetComponentsInChildren<UIPanel>(true);

            for (int i = 0; i < panels.Length; i++)
            {
                _homeDepth.Add(panels[i], panels[i].depth);
            }

            // 设置UIAnchor
            UIAnchor[] childAnchor = GetComponentsInChildren<UIAnchor>(true);
            foreach (UIAnchor anchor in childAnchor)
            {
                anchor.uiCamera = Scene.Instance.uiCamera2D;
            }

            _isStarted = true;
        }

        // 显示遮罩
        if (hasMask)
        {

            // A blurred mask is a snapshot of the cameras' current image, and a plain mask is a
            // pooled sprite sized to the largest UI area plus _maskOffset. A fixed blurred mask
            // gets its own UIPanel under the 2D UI layer, while a non-fixed one is parented to
            // this panel.
            if (_blurOther)
            {
                if (isMaskFixed)
                {
                    UIPanel maskPanel = NGUITools.AddChild<UIPanel>(Scene.Instance.uiLayer2D.gameObject);
                    _mask = maskPanel.gameObject;
                    UITexture texture = _CaptureCamera();
                    texture.transform.parent = _mask.transform;
                    BoxCollider collider = _mask.AddComponent<BoxCollider>();
                    collider.center = new Vector3(0, 0, 1);
                    collider.size = new Vector3(texture.width, texture.height, 1);
                    // Depth -1 draws the snapshot under widgets at depth 0 or more.
                    texture.depth = -1;
                }
                else
                {
                    UITexture texture = _CaptureCamera();
                    _mask = texture.gameObject;
                    _mask.transform.parent = transform;
                    BoxCollider collider = _mask.AddComponent<BoxCollider>();
                    collider.center = new Vector3(0, 0, 1);
                    collider.size = new Vector3(texture.width, texture.height, 1);
                    texture.depth = -1;
                }

            }
            else
            {
                if (isMaskFixed)
                {
                    _mask = Pool.GetUI("GUI_Mask");
                }
                else
                {
                    _mask = Pool.Get("GUI_MaskWithOutPanel", transform);
                }
                // For example, a 1280x640 area with the default offset gives a 1380x740 mask.
                Vector2 size = _GetMaxSize() + _maskOffset;
                UISprite sprite = _mask.GetComponent<UISprite>();
                sprite.width = (int)size.x;
                sprite.height = (int)size.y;
                sprite.depth = -1;
                BoxCollider collider = _mask.GetComponent<BoxCollider>();
                collider.center = new Vector3(0, 0, 1);
                collider.size = new Vector3(size.x, size.y, 1);
            }


            if (isMaskFixed)
            {
                UIPanel panel = _mask.GetComponent<UIPanel>();
                // The count excludes this panel, which is added later. With two panels listed, the
                // mask gets 5 + 2*5 = 15 and the children get their original depth plus 16, one
                // above the mask.
                panel.depth = BASE_DEPTH + _allPanels.Count * EACH_POPUP_DEPTH;
            }
        }

        if (!_fixDepth)
        {
            foreach (UIPanel panel in _homeDepth.Keys)
            {
                panel.depth = _homeDepth[panel] + AdjustPanelDepth();
            }
        }

        if (!_fixDepth && !_isAlert)
        {
            _AddToAllPanels();
        }

        if (!_isAlert)
        {
            _allPanelsWithFixDepth.Add(this);
        }
        
        StartCoroutine(_Popup());
    }

    protected virtual void _PreStart()
    {

    }

    // 弹出场景协程
    IEnumerator _Popup()
    {
        // 弹窗之前设置透明，防止弹出的时候出现在屏幕左上角的情况
        if (isPopup)
        {
            _uiPanel.alpha = 0;
        }
        _Init();
        yield return null;
        _Inited();

        // 弹出放大效果
        if (isPopup)
        {
            float time = 0;
            float scale = 1;
            while (time < popOutTime)
            {
                yield return null;
                // time grows only after the scale is computed, so the first frame uses 0. The loop
                // ends once the summed frame times reach popOutTime, and the scale is then set to
                // exactly 1.
                scale = EaseUtil.easeOutBack(popOutTime, 1, time / popOutTime);
                time += Time.deltaTime;

                if (_mask != null && !isMaskFixed)
                {
                    // The inverse keeps the child mask's on-screen size steady while the panel
                    // scales; at scale 0.8 the mask gets 1.25.
                    _mask.transform.localScale = Vector3.one / scale;
                }
                this.transform.localScale = new Vector3(scale, scale, 1);

                // The panel becomes visible again on the first animated frame, once a scale has
                // been applied.
                if (_uiPanel.alpha < 0.1f)
                {
                    _uiPanel.alpha = 1;
                }
            }
            transform.localScale = Vector3.one;
            if (_mask != null)
            {
                _mask.transform.localScale = Vector3.one;
            }
        }

        yield return null;
        // Set only after the animation and one more frame. Until then, OnDisable or PreRecycle
        // re-enable touch for an interrupted opening.
        _isInitedComplete = true;
        _OnShowCapPanel();
        EnableTouch();
        _Opened();
    }

    // 调整Panel深度
    public int AdjustPanelDepth()
    {
        // Depth offset for a new panel, one above its fixed mask: with no panels listed it is 5 +
        // 0 + 1 = 6.
        return BASE_DEPTH + _allPanels.Count * EACH_POPUP_DEPTH + 1;
    }

    public void ToClosePanel()
    {
        Pool.Recycle(this.gameObject);
    }

    // 初始化
    protected virtual void _Init()
    {

    }

    // 场景初始化好了
    protected virtual void _Inited()
    {

    }

    // 弹出框打开完成时调用
    protected virtual void _Opened()
    {

    }

    // 销毁场景时注销内存
    protected virtual void _Dispose()
    {

    }

    /// <summary>
    /// Set on the panel under a newly shown blurred panel just before that panel is deactivated.
    /// Its OnDisable and later OnEnable then only hide or show the mask and recheck the game scene.
    /// </summary>
    public bool justHide;

    bool _isInitedComplete = false;

    /// <summary>
    /// Undoes what OnEnable did to other objects. It puts the town scene back unless another listed
    /// panel still hides it, removes this panel from showingPanelsList, and returns the panels
    /// beneath to y = 0 down to the nearest one that hides its own parents.
    /// </summary>
    void _AllShowCheck()
    {
        if (_isHideMainCity)
        {

            bool otherHidesMainCity = false;
            foreach (Panel item in allPanels)
            {
                // Equals skips this panel in case it is still in allPanels.
                if (item._isHideMainCity && !item.Equals(this))
                {
                    otherHidesMainCity = true;
                    break;
                }
            }
            if (GameScene.instance.townScene)
            {
                if (otherHidesMainCity)
                {
                    GameScene.instance.townScene.transform.localPosition = hidePanelPosition;
                    if (CameraControl.instance.dragger)
                    {
                        CameraControl.instance.dragger.isDragging = false;
                    }
                    GameScene.instance.bg.SetActive(true);
                }
                else
                {
                    GameScene.instance.townScene.transform.localPosition = Vector3.zero;
                    GameScene.instance.bg.SetActive(false);
                }
            }
        }

        if (showingPanelsList.Contains(this))
        {
            showingPanelsList.Remove(this);
        }
        if (_isHideParenetPanel)
        {
            for (int i = showingPanelsList.Count - 1; i >= 0; i--)
            {
                if (null != showingPanelsList[i])
                {
                    showingPanelsList[i].transform.localPosition = new Vector3(showingPanelsList[i].transform.localPosition.x, 0, showingPanelsList[i].transform.localPosition.z);
                    if (showingPanelsList[i]._isHideParenetPanel)
                    {
                        break;
                    }
                }

            }

        }
    }

    protected void OnDisable()
    {
        gameObject.transform.localPosition = Vector3.zero;
        _AllShowCheck();

        if (!_isStarted)
        {
            return;
        }
        if(!_isInitedComplete)
        {
            EnableTouch();
        }
        if (justHide)
        {
            _CheckShowGameScene();
            if (_mask != null)
            {
                _mask.SetActive(false);
            }
            return;
        }
    }

    /// <summary>
    /// Tear-down before the panel goes back to the pool. It ends a blurred panel's turn so the one
    /// beneath comes back, leaves the depth lists, calls _Dispose and destroys the mask; justHide
    /// is cleared so the next OnEnable runs a full birth.
    /// </summary>
    public void PreRecycle()
    {   
        if (!_isStarted)
        {
            return;
        }
        if (!_isInitedComplete)
        {
            EnableTouch();
        }
        justHide = false;
        _OnHideCapPanel();
        if (!_fixDepth && !_isAlert)
        {
            _RemoveFromAllPanels();
        }

        if (!_isAlert)
        {
            _allPanelsWithFixDepth.Remove(this);
        }
        // Destroyed panels compare equal to null under Unity's overloaded ==, so entries left by
        // panels destroyed without PreRecycle are dropped.
        _allPanels.RemoveAll(item => { return item == null; });
        _allPanelsWithFixDepth.RemoveAll(item => { return item == null; });

        _Dispose();

        if (_mask != null)
        {
            Destroy(_mask.gameObject);
            _mask = null;
        }

        Resources.UnloadUnusedAssets();
    }

    protected virtual void OnDestroy()
    {
        if (_mask != null)
        {
            Pool.Recycle(_mask);
        }
    }

    public void DisableTouch()
    {
        UICamera.disableTouch = true;
    }

    public void EnableTouch()
    {
        UICamera.disableTouch = false;
    }

    public void MaskHide()
    {
        if (_disableTouch != null)
        {
            _disableTouch.SetActive(false);
        }
    }

    /// <summary>
    /// Covers the panel with a pooled touch-blocking sprite that is created on first use and reused
    /// by later calls; MaskHide only deactivates it.
    /// </summary>
    public void MaskShow()
    {
        if (_disableTouch != null)
        {
            _disableTouch.SetActive(true);
        }
        else
        {
            _disableTouch = Pool.Get("GUI_DisableTouch", transform);
            UISprite sprite = _disableTouch.GetComponent<UISprite>();
            sprite.depth = 300;
            BoxCollider collider = _disableTouch.GetComponent<BoxCollider>();
            collider.center = new Vector3(0, 0, 1);
        }
    }

    static Vector2 _maxSize = Vector2.zero;
    protected Vector2 _GetMaxSize()
    {
        if (_maxSize == Vector2.zero)
        {
            // If the screen is wider than the design ratio, the height is kept and the width is
            // stretched. For example, a 960x640 design on a 2000x1000 screen gives 1280x640.
            // Cross-multiplying compares aspect ratios without dividing.
            if (AspectUtility.screenWidth * GameConfig.UISIZE.y > AspectUtility.screenHeight * GameConfig.UISIZE.x)
            {
                _maxSize.x = GameConfig.UISIZE.y * AspectUtility.screenWidth / AspectUtility.screenHeight;
                _maxSize.y = GameConfig.UISIZE.y;
            }
            else
            {
                _maxSize.x = GameConfig.UISIZE.x;
                _maxSize.y = GameConfig.UISIZE.x * AspectUtility.screenHeight / AspectUtility.screenWidth;
            }
        }
        return _maxSize;
    }

    // 添加Panel到弹窗队列中
    void _AddToAllPanels()
    {
        _allPanels.Add(this);
        // tk2d buttons ignore touch while any panel is listed; the flag is cleared only when
        // _RemoveFromAllPanels empties the list.
        tk2dButton.disableTouch = true;
    }

    // 移除弹窗队列中的Panel
    void _RemoveFromAllPanels()
    {
        _allPanels.Remove(this);
        if (_allPanels.Count < 1)
        {
            tk2dButton.disableTouch = false;
        }
    }

    // 截取当前屏幕
    IEnumerator _CaptureScreenshot()
    {
        yield return new WaitForEndOfFrame();
        Vector2 size = _GetMaxSize();

        Texture2D screenShot = new Texture2D(AspectUtility.screenWidth, AspectUtility.screenHeight, TextureFormat.RGB24, false);
        screenShot.ReadPixels(new Rect(0, 0, AspectUtility.screenWidth, AspectUtility.screenHeight), 0, 0);
        screenShot.Apply();

        UITexture bg = new GameObject().AddComponent<UITexture>();
        bg.mainTexture = screenShot;
        bg.width = (int)size.x;
        bg.height = (int)size.y;
    }

    // 截取摄像头当前画面
    UITexture _CaptureCamera()
    {
        int width = AspectUtility.screenWidth;
        int height = AspectUtility.screenHeight;
        RenderTexture tempRT = new RenderTexture(width, height, 0);
        // The main camera renders first and the two UI cameras after it, all into the same
        // texture, so the snapshot shows the scene with the UI drawn over it.
        Camera.main.targetTexture = tempRT;
        Camera.main.Render();
        Scene.Instance.uiCamera2D.targetTexture = tempRT;
        Scene.Instance.uiCamera2D.Render();
	Scene.Instance.uiFxCamera.targetTexture = tempRT;
        Scene.Instance.uiFxCamera.Render();

        // ReadPixels copies from the active render texture, so that texture must be set before
        // reading.
        RenderTexture.active = tempRT;
        Texture2D virtualPhoto = new Texture2D(width, height, TextureFormat.RGB24, false);
        virtualPhoto.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        virtualPhoto.Apply();

        Camera.main.targetTexture = null;
        Scene.Instance.uiCamera2D.targetTexture = null;
        Scene.Instance.uiFxCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(tempRT);

        virtualPhoto.filterMode = FilterMode.Bilinear;
        Vector2 size = _GetMaxSize();
        UITexture bg = NGUITools.AddChild<UITexture>(Scene.Instance.uiLayer2D.gameObject);
        bg.material = new Material(Shader.Find("Unlit/Transparent Colored Blurred"));
        bg.material.SetFloat("_Distance", 0.001f);
        bg.mainTexture = virtualPhoto;
        // Two extra units each way, for example 1282x642 for a 1280x640 area.
        bg.width = (int)size.x + 2;
        bg.height = (int)size.y + 2;
        return bg;
    }

    /// <summary>
    /// 特殊处理，生成截图的弹出框，不允许叠加弹出
    /// </summary>
    void _OnShowCapPanel()
    {
        // Only one blurred panel shows at a time. The previous top one is hidden with justHide and
        // kept in _capPanels so it can return.
        if (hasMask && _blurOther)
        {
            if (_capPanels.Count > 0)
            {
                // justHide is set before deactivating, so OnDisable takes its justHide branch and
                // only hides the mask.
                _capPanels[_capPanels.Count - 1].justHide = true;
                _capPanels[_capPanels.Count - 1].gameObject.SetActive(false);
            }
            _capPanels.Add(this);
            _CheckShowGameScene();
        }
    }

    void _OnHideCapPanel()
    {
        if (hasMask && _blurOther)
        {
            _capPanels.Remove(this);
            if (_capPanels.Count > 0)
            {
                // The panel is reactivated while justHide is still true, so OnEnable skips _Birth;
                // the flag is cleared afterwards.
                _capPanels[_capPanels.Count - 1].gameObject.SetActive(true);
                _capPanels[_capPanels.Count - 1].justHide = false;
            }
            _CheckShowGameScene();
        }
    }

    void _CheckShowGameScene()
    {
        if (_capPanels.Count > 0)
        {
            // The game scene is turned off while any blurred panel is actually showing, since that
            // panel's snapshot covers the view, and turned back on otherwise.
            if (_capPanels.Exists(it => !it.justHide))
            {
                if (GameScene.instance.gameObject.activeSelf)
                {
                    GameScene.instance.gameObject.SetActive(false);
                }
                return;
            }
        }

        if (!GameScene.instance.gameObject.activeSelf)
        {
            GameScene.instance.gameObject.SetActive(true);
        }
    }

    static GameObject _uiScene = null;

    /// <summary>
    /// Blurred panels in opening order; only the last one is active.
    /// </summary>
    static List<Panel> _capPanels = new List<Panel>();
    /// <summary>
    /// (0, -1000000, 0): the town scene is moved here, and lower panels go to the mirrored
    /// +1000000, both far off-screen.
    /// </summary>
    Vector3 hidePanelPosition = Vector3.down * 1000000;

}

using UnityEngine;

public class ShowPanel : Panel
{
    // 文字
    UILabel _content;

    public UILabel content
    {
        get
        {
            if (_content == null)
            {
                _content = UIUtil.GetChildByName<UILabel>(gameObject, "Label");
            }
            return _content;
        }

    }

    // 背景
    UISprite _bg;

    public UISprite bg
    {
        get
        {
            if (_bg == null)
            {
                _bg = UIUtil.GetChildByName<UISprite>(gameObject, "BG");
            }
            return _bg;
        }
    }

    protected override bool _fixDepth
    {
        get
        {
            return true;
        }
    }

    protected override void _Init()
    {
        // The alpha and timer are reset on every open, because pooled instances return half faded.
        _panel = GetComponent<UIPanel>();
        _panel.alpha = 1f;
        _keepTime = 0f;
    }

    protected override void _Dispose()
    {
        base._Dispose();
        _keepTime = 0f;
    }
    
    UIPanel _panel;

    float _keepTime;

    float _maxTime;

    bool _isMove;

    public void ShowTime(float time, bool move)
    {
        // 弹出时销毁
        gameObject.SetActive(true);

        _keepTime = 0;

        _maxTime = time;

        // Every show starts fully visible, also over a notice still fading; a time of zero or less
        // keeps it so until Close is called.
        _panel.alpha = 1;

        _isMove = move;
    }

    void Update()
    {
        if (_maxTime <= 0)
            return;
        if (_keepTime < _maxTime)
        {
            _keepTime += Time.deltaTime;
            if (_isMove)
                transform.localPosition += Vector3.up;

            // Fading starts halfway through and drops 0.1 per frame, so it lasts about 10 frames
            // whatever the time.
            if (_keepTime > _maxTime / 2)
                _panel.alpha -= 0.1f;
        }
        else
        {
            // The label's position and scale are reset before pooling, so the next notice starts
            // clean.
            _content.gameObject.transform.localPosition = Vector3.zero;
            _content.gameObject.transform.localScale = Vector3.one;
            // Through ShowControl, so its shared reference goes with the recycled notice.
            ShowControl.Close();
        }
    }
}

/*
 * Drives the downloadable-gift panel. The download button asks VersionHelper to fetch the gift's
 * level asset bundles, and a coroutine polls the returned loaders every 0.2 seconds to fill a
 * size-weighted progress bar and a percentage label. When the download completes, or was already
 * complete when the panel opened, the panel claims the reward of task 10000 through TaskProxy. It
 * then swaps the closed box sprite for the open one and reveals the close button. The close button
 * or the mask sends HIDE_DOWN_GIFT_PANEL, and the town mediator answers by recycling the panel.
 */
using UnityEngine;
using PureMVC.Patterns;
using Config;
using NetProtocol;
using System.Collections;
using System.Collections.Generic;
using Basic.Managers;

public class DownGiftPanel : Panel
{
    /// <summary>
    /// Only Loading has a case in _changeProgress. Loading is the first member and therefore the
    /// default value of the _phase field.
    /// </summary>
    public enum Phase
    {
        Loading,        //加载中
        Getting,        //加载并且未完成领取
    }

    private Layout_DownGiftPanel _mLayout;
    /// <summary>
    /// Looked up once on first access and cached. Every widget property below reads through it, so
    /// Layout_DownGiftPanel must sit on the same GameObject as this panel.
    /// </summary>
    private Layout_DownGiftPanel _layout
    {
        get
        {
            if (_mLayout == null)
            {
                _mLayout = GetComponent<Layout_DownGiftPanel>();
            }

            return _mLayout;
        }
    }

    public UIButton _btnClose
    {
        get
        {
            return _layout._btnClose;
        }
    }

    public UIButton _btnDownload
    {
        get
        {
            return _layout._btnDownload;
        }
    }

    public UILabel message
    {
        get
        {
            return _layout.message;
        }
    }

    public UIProgressBar progressBar
    {
        get
        {
            return _layout.progressBar;
        }
    }

    public UILabel txtProcess
    {
        get
        {
            return _layout.txtProcess;
        }
    }

    public UISprite _goldBoxClose
    {
        get
        {
            return _layout._goldBoxClose;
        }
    }

    public UISprite _goldBoxOpen
    {
        get
        {
            return _layout._goldBoxOpen;
        }
    }

    /// <summary>
    /// The close button stays hidden until the download has finished. An already downloaded gift is
    /// claimed and shown as opened straight away. A download already in progress re-runs the button
    /// handler with a null sender, so this panel sets up its own progress display and completion
    /// callback.
    /// </summary>
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnBtnCloseClick;
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick += _OnDownloadClick;
        // A click on the mask closes the panel just as the close button does.
        Pool.GetComponent<UIEventListener>(Mask).onClick += _OnBtnCloseClick;

        _btnClose.gameObject.SetActive(false);
        bool isDownloaded = VersionHelper.instance.IsFinishDownloadGift();       //礼物是否下载过
        if (isDownloaded)                                                        //已下载完
        {
            getGiftInTask();
            _FinishDownload();
        }
        else if (VersionHelper.instance.IsDownloading())                        //正在下载中
        {
            _OnDownloadClick(null);
        }
    }

    protected void _OnBtnCloseClick(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(TownNotes.HIDE_DOWN_GIFT_PANEL);
    }

    /// <summary>
    /// The handler unsubscribes itself first, so later presses cannot request the download again.
    /// The hint message is swapped for the progress bar and label. The completion callback claims
    /// the gift before it switches the panel to its finished look.
    /// </summary>
    protected void _OnDownloadClick(GameObject go)
    {
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;
        message.gameObject.SetActive(false);
        progressBar.gameObject.SetActive(true);
        txtProcess.gameObject.SetActive(true);
        List<IBundleLoader> loaders = VersionHelper.instance.DownloadLevelAssetBundle(
          (int)VersionSystem.LevelAsset.DownloadGift,
          delegate()
          {
              getGiftInTask();
              _FinishDownload();
          });

        // A null or empty loader list starts no polling coroutine.
        if (loaders != null && loaders.Count > 0)
        {
            StartLoadingPanel(loaders);
        }
    }
    /// <summary>
    /// The reward is claimed only if updateTask holds an entry for task 10000 whose status is not
    /// All_FINISHED. Otherwise an alert with the "task_finish_before" text is shown and nothing is
    /// sent. When claiming, a positive award_exp becomes a single ROLE_GOLD entry in awardList:
    /// award_exp 50 gives [(ROLE_GOLD, 50)]. GetTask is then called with the id.
    /// </summary>
    private void getGiftInTask()
    {
        //领取成就礼包
        int iTaskID = 10000;
        bool allCanget = false;
        //完成
        foreach (NetProtocol.Update_achievementDown achievement in TaskManager.instance.updateTask)
        {
            // This only raises a flag and does not break, so duplicate entries for the id change
            // nothing.
            if (achievement.id == iTaskID && achievement.status != (int)NetProtocol.AchievementStatus.All_FINISHED)
            {
                allCanget = true;
            }
        }
        if (!allCanget)
        {
            GameObject go = Pool.GetUI("GUI_Alert");
            Pool.GetComponent<Alert>(go).content = OTManager.Get("task_finish_before");
            return;
        }
        TaskProxy taskProxy = PureMVC.Patterns.Facade.Instance.RetrieveProxy(TaskProxy.NAME)
           as TaskProxy;
        Tasklist tasklist = TaskManager.instance.GetTaskEntity(iTaskID);
        // With no task entity, awardList keeps its previous value, but GetTask is still sent.
        if (tasklist != null)
        {
            List<KeyValuePair<int, int>> listItem = new List<KeyValuePair<int, int>>();
            int eType = (int)ItemType.ROLE_GOLD;
            if (tasklist.award_exp > 0)
                listItem.Add(new KeyValuePair<int, int>(eType, tasklist.award_exp));

            taskProxy.awardList = listItem;
        }
        taskProxy.GetTask(new int[] { iTaskID });
    }
    /// <summary>
    /// The town info refresh is sent before the null check, so it happens even when the layout
    /// widgets are gone. If the download button cannot be found, the method returns without
    /// touching any widget.
    /// </summary>
    private void _FinishDownload()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(TownNotes.UPDATE_TOWN_PLAYINFO);
        if (_btnDownload == null)
        {
            return;
        }

        // The handler is removed again here because the already-downloaded path in _Init reaches
        // this method without ever passing through _OnDownloadClick.
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;
        _goldBoxClose.gameObject.SetActive(false);
        _goldBoxOpen.gameObject.SetActive(true);
        txtProcess.text = "100 %";
        progressBar.gameObject.SetActive(false);
        txtProcess.gameObject.SetActive(false);
        _btnClose.gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes exactly the three subscriptions made in _Init.
    /// </summary>
    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnBtnCloseClick;
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;
        Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnBtnCloseClick;
    }

    public void StartLoadingPanel(List<IBundleLoader> loaders)
    {
        StartCoroutine(_changeProgress(loaders));
    }

    private Phase _phase;

    /// <summary>
    /// The bar and label start at 0 and are refreshed every 0.2 seconds until every loader reports
    /// isLoadEnd, then pinned at 1 and "100 %". With format "#00.0", a progress of 0.4567 shows as
    /// "45.7 %" and 0.05 as "05.0 %".
    /// </summary>
    private IEnumerator _changeProgress(List<IBundleLoader> loaders)
    {
        switch (_phase)
        {
            case Phase.Loading:
                {
                    progressBar.value = 0;
                    txtProcess.text = "0 %";
                    // An empty list counts as fully loaded, so the loop body never runs.
                    while (!_IsAllLoaded(loaders))
                    {
                        float progressValue = _GetProgress(loaders);
                        progressBar.value = progressValue;
                        txtProcess.text = (progressValue * 100).ToString("#00.0") + " %";

                        yield return new WaitForSeconds(0.2f);
                    }
                    txtProcess.text = "100 %";
                    progressBar.value = 1;
                }
                break;
        }
    }

    /// <summary>
    /// Returns false as soon as any one loader has not finished.
    /// </summary>
    private bool _IsAllLoaded(List<IBundleLoader> loaders)
    {
        foreach (IBundleLoader loader in loaders)
        {
            if (!loader.isLoadEnd)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each loader's progress is weighted by its bundle size. For example, sizes 100 at 0.5 and 300
    /// at 0.1 give (50 + 30) / 400 = 0.2. A zero total returns 0 instead of dividing by zero.
    /// </summary>
    private float _GetProgress(List<IBundleLoader> loaders)
    {
        uint total = 0;
        float progress = 0;
        foreach (IBundleLoader loader in loaders)
        {
            total += loader.versionBundle.size;
            progress += loader.versionBundle.size * loader.GetProgress();
        }
        return total > 0 ? progress / total : 0f;
    }
}

/*
 * Starts asynchronous asset-bundle loads for hero animations and cards, half photos, languages,
 * fight backgrounds and level downloads through one shared singleton. Each public loader builds
 * ids of the form "DIR_name" or passes them through unchanged, then hands them to _AsyncLoad.
 * _AsyncLoad filters the ids, can block touch and show a loading alert, and calls back whether the
 * load succeeds or fails. Progress of the level download is kept in GamePrefs so later calls can
 * tell whether it finished.
 */
using System;
using System.Collections.Generic;
using Helper.Config;

class VersionHelper {
    //单例
    static VersionHelper _instance = new VersionHelper();
    private LoadingAssetsAlert _loadingAlert;

    public VersionHelper() {
        if (_instance != null) {
            Log.Error("请使用instance获取VersionHelper");
        }
    }

    public static VersionHelper instance {
        get { return _instance; }
    }

    private string _GetName(string dir, string name) {
        return dir + "_" + name;
    }

    /// <summary>
    /// Keeps only ids listed in versionManager.shouldLoadBundles. When Resources are used or no ids
    /// remain, the callback runs synchronously and null is returned. Otherwise the loaders from
    /// bundleManager.Loads are returned, and the callback fires from either the success or the
    /// failure handler.
    /// </summary>
    private List<IBundleLoader> _AsyncLoad(string[] ids, System.Action callback, bool showLoadingBar, bool canOperate) {
        if (GameConfig.USE_RESOURCES) {
            if (callback != null) {
                callback();
            }
            return null;
        }

        List<VersionBundle> bundles = new List<VersionBundle>();
        for (int i = 0; i < ids.Length; i++) {
            VersionBundle bundle = Array.Find(Engine.Instance.versionManager.shouldLoadBundles, (it) => { return it.id == ids[i]; });
            if (bundle != null) {
                bundles.Add(bundle);
            }
        }
        if (bundles.Count < 1) {
            if (callback != null) {
                callback();
            }
            return null;
        }

        // Touch stays disabled until one of the two handlers below turns it back on.
        if (!canOperate) {
            UICamera.disableTouch = true;
        }

        var ibundles = Engine.Instance.bundleManager.Loads(bundles, () => {
            if (showLoadingBar) {
                // Clearing the captured flag keeps the alert from being hidden a second time.
                showLoadingBar = false;
                _HideLoading();
            }
            if (!canOperate) {
                UICamera.disableTouch = false;
            }
            callback();
        }, () => {
            Log.Error("异步加载资源失败：" + string.Join(",", ids));

            if (showLoadingBar) {
                showLoadingBar = false;
                _HideLoading();
            }
            if (!canOperate) {
                UICamera.disableTouch = false;
            }
            callback();
        });

        // The alert is set up only after Loads returns, because SetTotal needs the loader list.
        if (showLoadingBar) {
            _ShowLoading(ibundles);
        }
        return ibundles;
    }

    private void _ShowLoading(List<IBundleLoader> bundles) {
        // Reuses an alert still open from an earlier load; _HideLoading drops it so the next load
        // creates a new one.
        if (_loadingAlert == null) {
            _loadingAlert = new LoadingAssetsAlert();
        }
        _loadingAlert.SetTotal(bundles);
    }

    private void _HideLoading() {
        if (_loadingAlert != null) {
            _loadingAlert.HideLoading();
            _loadingAlert = null;
        }
    }

    public void LoadHeroAnimation(int heroId, System.Action callback) {
        _AsyncLoad(new[] {_GetName("ANIMATION", heroId + "_animation")}, callback, true, true);
    }

    /// <summary>
    /// For example, ids 1 and 2 request "ANIMATION_1_animation" and "ANIMATION_2_animation", with
    /// the loading bar shown.
    /// </summary>
    public void LoadHeroAnimations(System.Action callback, params int[] ids) {
        string[] arr = new string[ids.Length];
        for (int i = 0; i < ids.Length; i++) {
            arr[i] = _GetName("ANIMATION", ids[i] + "_animation");
        }
        _AsyncLoad(arr, callback, true, true);
    }

    /// <summary>
    /// For heroId 10005 this requests "ANIMATION_10005_animation" and "HEROCARD_3005".
    /// </summary>
    public void LoadHeroCard(int heroId, System.Action callback, bool canOperate) {
        _AsyncLoad(new[] {_GetName("ANIMATION", heroId + "_animation"), _GetName("HEROCARD", (heroId - 10000 + 3000).ToString())}, callback,
            true, canOperate);
    }

    public void LoadHeroHalfPhoto(string id, System.Action callback) {
        _AsyncLoad(new[] {_GetName("HEROHALFPHOTO", id)}, callback, false, true);
    }

    /// <summary>
    /// The ids are passed through without a prefix and load with no loading bar.
    /// </summary>
    public void LoadHeroAnimationWithFXAndSFX(string[] idWithSfxAndFx, System.Action callback) {
        _AsyncLoad(idWithSfxAndFx, callback, false, true);
    }

    public void LoadLanguage(string[] languageArray, System.Action callback) {
        _AsyncLoad(languageArray, callback, false, true);
    }

    public void LoadFightBackground(string id, System.Action callback) {
        _AsyncLoad(new[] {_GetName("DOTABG", id)}, callback, false, true);
    }

    public List<IBundleLoader> DownloadLevelAssetBundle(int level, System.Action callback) {
        // Picks bundles whose level runs from 1 up to the given level, e.g. level 3 takes levels
        // 1, 2 and 3 and never level 0 or below.
        VersionBundle[] bundles = Array.FindAll(Engine.Instance.versionManager.shouldLoadBundles, (it) => it.level <= level && it.level > 0);
        if (bundles.Length > 0) {
            // Status goes "doing", then "true" once _AsyncLoad calls back with every bundle cached
            // (or assets come from Resources); after a failure it stays "doing", so the panel
            // downloads again when opened.
            _WriteDownloadGiftStatus("doing");

            string[] bundleArray = new string[bundles.Length];
            for(int i=0;i<bundles.Length;i++){
                bundleArray[i] = bundles[i].id;
            }

            return _AsyncLoad(bundleArray, () => {
                if (GameConfig.USE_RESOURCES || Array.TrueForAll(bundles, (it) => it.isCached)) {
                    _WriteDownloadGiftStatus("true");
                }
                callback();
            }, false, true);
        }
        // With nothing to download, the callback runs at once and no loaders are returned.
        callback();
        return null;
    }

    /// <summary>
    /// Because BUNDLE_VERSION is part of the key, each bundle version starts with no stored status.
    /// </summary>
    private string _downloadGiftStatus = String.Concat("downloadGift_status_", GameConfig.BUNDLE_VERSION);

    /// <summary>
    /// True only for the exact stored value "true"; an unset key or any other value gives false.
    /// </summary>
    public bool IsFinishDownloadGift() {
        String value = GamePrefs.GetString(_downloadGiftStatus);
        if (!String.IsNullOrEmpty(value) && value.Equals("true")) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only for the stored value "doing"; an unset key reads as neither downloading nor
    /// finished.
    /// </summary>
    public bool IsDownloading() {
        String value = GamePrefs.GetString(_downloadGiftStatus);
        if (!String.IsNullOrEmpty(value) && value.Equals("doing")) {
            return true;
        }
        return false;
    }

    private void _WriteDownloadGiftStatus(string status) {
        GamePrefs.SetString(_downloadGiftStatus, status);
    }
}

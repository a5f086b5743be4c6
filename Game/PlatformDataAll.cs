/*
 * Defines one build and connection profile for each PlatformDataEnum value it lists and keeps them
 * all in a static array created by the class's static initializer. Each PlatformData carries the
 * SDK platform and channel, the build type, language, a server address with fallback, two ports, a
 * resource host, payment callbacks and two version strings. Four version constants feed the
 * version and bundleVersion fields of most entries, so changing one moves every entry that names
 * it. The array is a flat list rather than a map keyed by id, so finding a profile means matching
 * its id field. Entries that leave a field out keep that field's type default.
 */
using Config;

/// <summary>
/// One build profile. All fields are public and set through object initializers in the table. A
/// field an entry leaves out keeps its default: enums hold their zero member, bools are false, and
/// strings and arrays are null. The one exception is platform, which has its own initializer.
/// </summary>
public class PlatformData
{
	/// <summary>
	/// Entries that don't name a platform fall back to zalmerio. Every entry in the table sets it
	/// explicitly, so this default only matters for profiles built elsewhere.
	/// </summary>
	public SDKPlatform platform = SDKPlatform.zalmerio;	// 模块类型
	/// <summary>
	/// Key of the profile. In the table each entry uses a different value. Entries that share a
	/// platform, such as the jaltelin_onesdk iOS release entries, are told apart by id together
	/// with channelLabel and host.
	/// </summary>
	public PlatformDataEnum id;		// 枚举id
	/// <summary>
	/// Left unset in the pcl entries, in several jaltelin and dorvevia entries and in most Debug_
	/// entries, which then hold the enum's zero member. The jaltelin_onesdk iOS release entries all
	/// share one platform value, so this label is what separates their channels.
	/// </summary>
	public SDKChannelLabel channelLabel;	// 渠道类型
	/// <summary>
	/// Only the entries that set it carry release. The develop and debug entries keep the enum's
	/// zero member, and so do jaltelin_vivo, jaltelin_yxd_a422, jaltelin_yxq and jaltelin_qixiazi.
	/// </summary>
	public VersionType versionType;	// 版本类型
	/// <summary>
	/// Set per entry and not tied to platform. Most jaltelin entries use ZH_CN, but the three yxd
	/// entries use EN_US. The dorvevia entries range over ZH_CN, EN_US and RU_RU.
	/// </summary>
	public Language language;	// 语言版本
	/// <summary>
	/// True only for jaltelin_le8, jaltelin_yxq and jaltelin_qixiazi. Every other entry leaves it
	/// at false.
	/// </summary>
	public bool isJailbreak;	// 是否是越狱版本
	/// <summary>
	/// Release entries mostly name a host here and give a numeric defaultIp beside it. Develop and
	/// debug entries mostly put the same numeric address in both fields, though
	/// dorvevia_qzone_web_develop and dorvevia_russia_ios_debug use two different ones.
	/// </summary>
	public string ip;	// ip地址
	/// <summary>
	/// Every entry in the table sets it, including those where it equals ip. Release entries that
	/// put a name in ip supply a numeric address here.
	/// </summary>
	public string defaultIp;// 默认ip地址(当开启ip自适配功能是有用)
	/// <summary>
	/// Pairs with ip. The jaltelin release entries with a host name in ip use 10301, and
	/// jaltelin_vivo, jaltelin_yxd_a422, jaltelin_yxq and jaltelin_qixiazi, which give a numeric
	/// ip, use 7301. The pcl entries and most dorvevia entries use 7303.
	/// </summary>
	public int port;	// 端口
	/// <summary>
	/// Not derived from port, so it has to be set on its own. The jaltelin entries that use port
	/// 10301 pair it with 7302, the pcl entries pair 7303 with 7304, and Debug_dorvevia pairs 7307
	/// with 7308.
	/// </summary>
	public int bindPort;	// 充值端口
	/// <summary>
	/// Every non-empty value ends with a slash. Debug_ZH_CN, Debug_EN_US, Debug_fanyue and
	/// Debug_youlu leave it empty. Within a family the path spells out language, target and
	/// channel, for example the jaltelin Android entries end in a per-channel folder.
	/// </summary>
	public string host;	// 服务器地址
	/// <summary>
	/// Empty in most jaltelin entries, where jaltelin_lengjing and Debug_jaltelin are the
	/// exceptions. The pcl entries use one callback for each target (Android, iOS and web), and
	/// each pcl develop entry repeats its release counterpart's values here and in the sandbox
	/// field.
	/// </summary>
	public string payCallbackUrl;	// 充值回调地址
	/// <summary>
	/// Used instead of payCallbackUrl in sandbox mode. It may be empty even when payCallbackUrl is
	/// set, as in the dorvevia release entry.
	/// </summary>
	public string payCallbackUrlSandBox;	// 充值回调地址(沙箱模式下)
	/// <summary>
	/// The version this package reports. It may differ from bundleVersion: jaltelin entries report
	/// JALTELIN_VERSION_SERVER (1.0.9) while their resources use JALTELIN_VERSION (1.0.7).
	/// </summary>
	public string version;	// 包版本号
	/// <summary>
	/// Equal to version in every entry except two cases. The entries whose version is
	/// JALTELIN_VERSION_SERVER use JALTELIN_VERSION here. Debug_ZH_CN reports version 1.2.0 and
	/// leaves this field empty.
	/// </summary>
	public string bundleVersion;	// 资源版本号
	/// <summary>
	/// Every entry sets it, and all of them use the same text, so giving a platform its own value
	/// means editing that entry alone.
	/// </summary>
	public string platform_gameKey;	// 游戏密匙(内购时候的签名密匙)
	/// <summary>
	/// Extra key and value pairs. Every entry that sets it uses an empty array, while
	/// dorvevia_qzone_web_develop, Debug_ZH_CN and Debug_EN_US leave it null, so code that reads it
	/// has to handle both null and empty.
	/// </summary>
	public PlatformDataOther[] other;
	/// <summary>
	/// Field initializers run before this empty body, so a new profile starts with platform set to
	/// zalmerio and every other field at its type default until the object initializer assigns it.
	/// </summary>
	public PlatformData(){}
}

/// <summary>
/// One key and value string pair for PlatformData.other. No entry in the table fills one in.
/// </summary>
public class PlatformDataOther
{
	/// <summary>
	/// Lookup name of the pair. Nothing here checks for duplicate keys inside one other array.
	/// </summary>
	public string key;
	public string value;
}

/// <summary>
/// Holds only const and static members: the version constants and the profile table. The code here
/// never creates an instance of it.
/// </summary>
public class PlatformDataAll
{
	/// <summary>
	/// Shared by the pcl profiles and several debug and dorvevia development entries. Changing it
	/// moves all of them together, but the version segment inside their host paths is literal text
	/// and will not follow.
	/// </summary>
	public const string PCL_VERSION = "1.3.5";	// pcl版本号(必须保正和联运平台版本uinfo.h=_VERSION一致)
	/// <summary>
	/// Resource version for jaltelin entries, used as their bundleVersion. The version segment in
	/// their host paths is also literal text.
	/// </summary>
	public const string JALTELIN_VERSION = "1.0.7";	// joyany版本号(必须保正和联运平台版本uinfo.h=_VERSION一致)
	/// <summary>
	/// Reported as version by jaltelin entries, separately from the 1.0.7 in JALTELIN_VERSION, so the
	/// two constants can be changed independently.
	/// </summary>
	public const string JALTELIN_VERSION_SERVER = "1.0.9";	// jaltelin(由服务器返回的版本号，和JOYANY_VERSION用于区分正式服和测试服)
	/// <summary>
	/// Used only by the dorvevia release and debug entries, for both version and bundleVersion.
	/// </summary>
	public const string DORVEVIA_VERSION = "1.0.0";	// dorvevia版本号(必须保正和联运平台版本uinfo.h=_VERSION一致)
	
	/// <summary>
	/// Created once by the static initializer. The field is public, static and not readonly, so any
	/// code can swap the array or change an entry's fields, and every later reader sees that
	/// change. Entries run in groups: pcl, then jaltelin, then dorvevia, then Debug_. Among the
	/// debug entries, Debug_ZH_CN, Debug_EN_US, Debug_pcl and Debug_dorvevia use zalmerio.
	/// Debug_jaltelin, Debug_fanyue and Debug_youlu name jaltelin platforms; for example
	/// Debug_youlu reuses jaltelin_leju with CHANNEL_leju. dorvevia_russia_web_develop and
	/// dorvevia_russia_ios_debug take their versions from PCL_VERSION, not DORVEVIA_VERSION.
	/// </summary>
	public static PlatformData[] all =
		new PlatformData[] {
			new PlatformData() {
				// The three pcl release entries share ip, defaultIp, ports, language, versions and
				// game key, and differ only in id, host and payment callbacks per target. The
				// three pcl develop entries that follow reuse those callbacks and ports but put
				// one numeric address in both ip and defaultIp, use a develop host path and omit
				// versionType. A new target therefore needs both a release and a develop entry,
				// with matching host and callback changes.
				id = PlatformDataEnum.pcl_facebook_android_release,
				platform = SDKPlatform.pcl_facebook,
				versionType = VersionType.release,
				language = Language.EN_US,
				ip = "account.intl-game.example",
				defaultIp = "203.0.113.10",
				port = 7303,
				bindPort = 7304,
				host = "https://cdn.intl-game.example/zszb/pcl/release/en_us/android/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/googleplay.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.pcl_facebook_ios_release,
				platform = SDKPlatform.pcl_facebook,
				versionType = VersionType.release,
				language = Language.EN_US,
				ip = "account.intl-game.example",
				defaultIp = "203.0.113.10",
				port = 7303,
				bindPort = 7304,
				host = "https://cdn.intl-game.example/zszb/pcl/release/en_us/ios/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/appstore.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.pcl_facebook_web_release,
				platform = SDKPlatform.pcl_facebook,
				versionType = VersionType.release,
				language = Language.EN_US,
				ip = "account.intl-game.example",
				defaultIp = "203.0.113.10",
				port = 7303,
				bindPort = 7304,
				host = "https://cdn.intl-game.example/zszb/pcl/release/en_us/web/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/facebook.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/facebookTest.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.pcl_facebook_android_develop,
				platform = SDKPlatform.pcl_facebook,
				language = Language.EN_US,
				ip = "203.0.113.11",
				defaultIp = "203.0.113.11",
				port = 7303,
				bindPort = 7304,
				host = "https://src.intl-game.example/develop/zszb/pcl/en_us/android/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/googleplay.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}			
			},
			new PlatformData() {
				id = PlatformDataEnum.pcl_facebook_ios_develop,
				platform = SDKPlatform.pcl_facebook,
				language = Language.EN_US,
				ip = "203.0.113.11",
				defaultIp = "203.0.113.11",
				port = 7303,
				bindPort = 7304,
				host = "https://src.intl-game.example/develop/zszb/pcl/en_us/ios/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/appstore.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}			
			},
			new PlatformData() {
				id = PlatformDataEnum.pcl_facebook_web_develop,
				platform = SDKPlatform.pcl_facebook,
				language = Language.EN_US,
				ip = "203.0.113.11",
				defaultIp = "203.0.113.11",
				port = 7303,
				bindPort = 7304,
				host = "https://src.intl-game.example/develop/zszb/pcl/en_us/web/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/facebook.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/facebookTest.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}			
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_uc_android_release,
				platform = SDKPlatform.ab8ccfe373be6b3cbc06e964c7defec8,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_uc/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_uc_dg_android_release,
				platform = SDKPlatform.uc_donggu,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_uc_donggu/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_lengjing_android_release,
				platform = SDKPlatform.jaltelin_lengjing,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_lengjing/",
				payCallbackUrl = "http://203.0.113.12:6005/ps/lenjing.do",
				payCallbackUrlSandBox = "http://203.0.113.13:6005/ps/lenjing.do",
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_4399_android_release,
				platform = SDKPlatform.jaltelin_4399,
				channelLabel = SDKChannelLabel.CHANNEL_4399,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_4399/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_muzhiwan_android_release,
				platform = SDKPlatform.jaltelin_muzhiwan,
				channelLabel = SDKChannelLabel.CHANNEL_muzhiwan,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_muzhiwan/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_leju_android_release,
				platform = SDKPlatform.jaltelin_leju,
				channelLabel = SDKChannelLabel.CHANNEL_leju,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_leju/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_pp_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_ppzhushou,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_pp/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_xy_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_xyyouxizhushou,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_xy/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_91_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_91,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_91/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_aisi_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_aisi,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_aisi/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_itools_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_itools,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_itools/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},			
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_kuaiyong_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_kuaiyong,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_kuaiyong/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_one_sdk_tongbutui_ios_release,
				platform = SDKPlatform.jaltelin_onesdk,
				channelLabel = SDKChannelLabel.CHANNEL_tongbutui,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_tongbutui/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_haima_ios_release,
				platform = SDKPlatform.jaltelin_haima,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				ip = "account.cn-game.example",
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_haima/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_vivo_android_release,
				platform = SDKPlatform.jaltelin_vivo,
				channelLabel = SDKChannelLabel.CHANNEL_vivo,
				language = Language.ZH_CN,
				ip = "203.0.113.13",
				defaultIp = "203.0.113.12",
				port = 7301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_vivo/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_yxd_a422_android_release,
				platform = SDKPlatform.jaltelin_yxd_a422,
				channelLabel = SDKChannelLabel.CHANNEL_yxd_a422,
				language = Language.EN_US,
				ip = "203.0.113.13",
				defaultIp = "203.0.113.12",
				port = 7301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_yxd_a423_android_release,
				platform = SDKPlatform.jaltelin_yxd_a423,
				channelLabel = SDKChannelLabel.CHANNEL_yxd_a423,
				versionType = VersionType.release,
				language = Language.EN_US,
				ip = "account.cn-game.example",				
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_yxd_baidu_android_release,
				platform = SDKPlatform.jaltelin_yxd_baidu,
				channelLabel = SDKChannelLabel.CHANNEL_yxd_baidu,
				versionType = VersionType.release,
				language = Language.EN_US,
				ip = "account.cn-game.example",				
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxd_a422/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_le8_ios_release,
				platform = SDKPlatform.jaltelin_le8,
				channelLabel = SDKChannelLabel.CHANNEL_le8,
				versionType = VersionType.release,
				language = Language.ZH_CN,
				isJailbreak = true,
				ip = "account.cn-game.example",				
				defaultIp = "203.0.113.12",
				port = 10301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/ios/1.0.7/jaltelin_le8/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_yxq_android_release,
				platform = SDKPlatform.jaltelin_yxq,
				channelLabel = SDKChannelLabel.CHANNEL_yxq,
				language = Language.ZH_CN,
				isJailbreak = true,
				ip = "203.0.113.13",				
				defaultIp = "203.0.113.12",
				port = 7301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxq/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.jaltelin_qixiazi_android_release,
				platform = SDKPlatform.jaltelin_qixiazi,
				channelLabel = SDKChannelLabel.CHANNEL_qixiazi,
				language = Language.ZH_CN,
				isJailbreak = true,
				ip = "192.168.1.36",				
				defaultIp = "203.0.113.12",
				port = 7301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_yxq/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
			,
			new PlatformData() {
				id = PlatformDataEnum.dorvevia_russia_web_develop,
				platform = SDKPlatform.dorvevia_russia_googleplay,
				language = Language.ZH_CN,
				ip = "192.168.1.87",
				defaultIp = "192.168.1.87",
				port = 7303,
				bindPort = 7304,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.0/jaltelin_leju/",
				payCallbackUrl = "http://203.0.113.13:6005/ps2/getToken.do",
				payCallbackUrlSandBox = string.Empty,
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.dorvevia_qzone_web_develop,
				platform = SDKPlatform.dorvevia_qzone,
				channelLabel = SDKChannelLabel.CHANNEL_qzone,
				language = Language.EN_US,
				ip = "192.168.1.36",
				port = 7303,
				bindPort = 7304,
				defaultIp = "192.168.1.215",
				host = "http://192.168.1.22/uproject/",
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",				
			},
			new PlatformData() {
				id = PlatformDataEnum.dorvevia_russia_android_release,
				platform = SDKPlatform.dorvevia_russia_googleplay,
				versionType = VersionType.release,
				language = Language.RU_RU,
				ip = "account.ru-game.example",
				defaultIp = "203.0.113.14",
				port = 7303,
				bindPort = 7304,
				host = "https://cdn.ru-game.example/zszb/dorvevia/release/ru_ru/android/1.0.0/",
				payCallbackUrl = "http://ms.ru-game.example:6005/ps/googleplay/russia.do",
				payCallbackUrlSandBox = string.Empty,
				version = DORVEVIA_VERSION,
				bundleVersion=DORVEVIA_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.dorvevia_russia_android_debug,
				platform = SDKPlatform.dorvevia_russia_googleplay,
				language = Language.RU_RU,
				ip = "203.0.113.14",
				defaultIp = "203.0.113.14",
				port = 7303,
				bindPort = 7304,
				host = "http://ms.dev-game.example:6010/zszb/1.0.0/",
				payCallbackUrl = "http://res.ru-game.example:6005/ps/googleplay/russia.do",
				payCallbackUrlSandBox = "http://res.ru-game.example:6005/ps/googleplay/russia.do",
				version = DORVEVIA_VERSION,
				bundleVersion=DORVEVIA_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.dorvevia_russia_ios_debug,
				platform = SDKPlatform.dorvevia_russia_appstore,
				language = Language.EN_US,
				ip = "192.168.1.215",
				defaultIp = "203.0.113.11",
				port = 7301,
				bindPort = 7302,
				host = "https://src.intl-game.example/develop/zszb/pcl/en_us/ios/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/appstore.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/appstoreSandbox.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_ZH_CN,
				platform = SDKPlatform.zalmerio,
				language = Language.ZH_CN,
				ip = "192.168.1.215",
				defaultIp = "192.168.1.215",
				port = 7301,
				bindPort = 7302,
				host = string.Empty,
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = "1.2.0",
				bundleVersion=string.Empty,
				platform_gameKey = "YOUR_GAME_KEY",
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_EN_US,
				platform = SDKPlatform.zalmerio,
				language = Language.EN_US,
				ip = "192.168.1.215",
				defaultIp = "192.168.1.215",
				port = 7301,
				bindPort = 7302,
				host = string.Empty,
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_pcl,
				platform = SDKPlatform.zalmerio,
				language = Language.EN_US,
				ip = "203.0.113.11",
				defaultIp = "203.0.113.11",
				port = 7301,
				bindPort = 7302,
				host = "https://src.intl-game.example/develop/zszb/pcl/en_us/android/1.3.5/",
				payCallbackUrl = "http://account.intl-game.example:6005/ps/googleplay.do",
				payCallbackUrlSandBox = "http://203.0.113.11:6005/ps/googleplay.do",
				version = PCL_VERSION,
				bundleVersion=PCL_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_jaltelin,
				platform = SDKPlatform.jaltelin_onesdk,
				language = Language.ZH_CN,
				ip = "203.0.113.13",
				defaultIp = "203.0.113.13",
				port = 7301,
				bindPort = 7302,
				host = "http://resource.cn-game.example:6020/zszb/jaltelin/release/zh_cn/android/1.0.7/jaltelin_lengjing/",
				payCallbackUrl = "http://203.0.113.12:6005/ps/lenjing.do",
				payCallbackUrlSandBox = "http://203.0.113.13:6005/ps/lenjing.do",
				version = JALTELIN_VERSION_SERVER,
				bundleVersion=JALTELIN_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_dorvevia,
				platform = SDKPlatform.zalmerio,
				language = Language.RU_RU,
				ip = "203.0.113.13",
				defaultIp = "203.0.113.13",
				port = 7307,
				bindPort = 7308,
				host = "http://ms.dev-game.example:6010/zszb/1.0.0/",
				payCallbackUrl = "http://203.0.113.14:6005/ps/googleplay/russia.do",
				payCallbackUrlSandBox = string.Empty,
				version = DORVEVIA_VERSION,
				bundleVersion=DORVEVIA_VERSION,
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_fanyue,
				platform = SDKPlatform.jaltelin_fanyue,
				channelLabel = SDKChannelLabel.CHANNEL_fanyue,
				language = Language.ZH_CN,
				ip = "192.168.1.87",
				defaultIp = "192.168.1.87",
				port = 7301,
				bindPort = 7302,
				host = string.Empty,
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = "1.0.0",
				bundleVersion="1.0.0",
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			},
			new PlatformData() {
				id = PlatformDataEnum.Debug_youlu,
				platform = SDKPlatform.jaltelin_leju,
				channelLabel = SDKChannelLabel.CHANNEL_leju,
				language = Language.EN_US,
				ip = "192.168.1.215",
				defaultIp = "192.168.1.215",
				port = 7301,
				bindPort = 7302,
				host = string.Empty,
				payCallbackUrl = string.Empty,
				payCallbackUrlSandBox = string.Empty,
				version = "1.0.0",
				bundleVersion="1.0.0",
				platform_gameKey = "YOUR_GAME_KEY",
				other = new PlatformDataOther[]{
				}
			}
		};
	
}

/// <summary>
/// The SDK family a launch profile (PlatformData) belongs to.
/// </summary>
public enum SDKPlatform
{
	zalmerio,
	pcl_facebook,
	ab8ccfe373be6b3cbc06e964c7defec8,
	uc_donggu,
	jaltelin_lengjing,
	jaltelin_4399,
	jaltelin_muzhiwan,
	jaltelin_leju,
	jaltelin_onesdk,
	jaltelin_haima,
	jaltelin_vivo,
	jaltelin_yxd_a422,
	jaltelin_yxd_a423,
	jaltelin_yxd_baidu,
	jaltelin_le8,
	jaltelin_yxq,
	jaltelin_qixiazi,
	dorvevia_russia_googleplay,
	dorvevia_qzone,
	dorvevia_russia_appstore,
	jaltelin_fanyue
}

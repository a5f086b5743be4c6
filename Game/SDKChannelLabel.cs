/// <summary>
/// The store channel of a launch profile. NONE is the default of the profiles that name no channel.
/// </summary>
public enum SDKChannelLabel
{
	NONE,
	CHANNEL_4399,
	CHANNEL_muzhiwan,
	CHANNEL_leju,
	CHANNEL_ppzhushou,
	CHANNEL_xyyouxizhushou,
	CHANNEL_91,
	CHANNEL_aisi,
	CHANNEL_itools,
	CHANNEL_kuaiyong,
	CHANNEL_tongbutui,
	CHANNEL_vivo,
	CHANNEL_yxd_a422,
	CHANNEL_yxd_a423,
	CHANNEL_yxd_baidu,
	CHANNEL_le8,
	CHANNEL_yxq,
	CHANNEL_qixiazi,
	CHANNEL_qzone,
	CHANNEL_fanyue
}

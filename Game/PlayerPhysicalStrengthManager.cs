/*
 * Tracks the stamina value last reported by the server and the time of that report, and works out
 * the current stamina on the client. Two messages carry the same payload. Code 64016 sets the
 * current value and the time. Code 64017 first moves the previous current value into the "last"
 * slot. NowPlayerPhyStrength adds one point for each full UPDATE_TIME_SPACING interval since the
 * report time, capped at the player's maximum.
 */
using NetProtocol;
using Basic.Managers;
using Basic.Net.Protocol;

    public class PlayerPhysicalStrengthManager : IManager
    {
        /// <summary>
        /// 360 units of the interval returned by TimeManager regain one point; the six-minute note
        /// implies those units are seconds.
        /// </summary>
        private const int UPDATE_TIME_SPACING = 6 * 60;             //每六分钟更新一次玩家体力

        private int m_iLastServerPlayerPhyStrength;                  //最近一次从服务器返回的不会自己发生变化的服务器玩家体力数
        private int m_iNowServerPlayerPhyStrength;                 //现在从服务器返回的不会自己发生变化的服务器玩家体力数
        private int m_iLastUpdatePhyStrengthTime;       //最近一次发生体力数据变化的时间

        private static PlayerPhysicalStrengthManager instance = new PlayerPhysicalStrengthManager();
        public static PlayerPhysicalStrengthManager Instance
        {
            get
            {
                // The static initializer already creates the instance, so this branch runs only if
                // the field has been set back to null.
                if (instance == null)
                    instance = new PlayerPhysicalStrengthManager();

                return instance;
            }
        }

        public void Init()
        {
            ProtocolManager.AddListener<PtAction<NetProtocol.UpdatePhysicalStrength>>(64016, _OnGetPhysicalStrength);
            ProtocolManager.AddListener<PtAction<NetProtocol.UpdatePhysicalStrength>>(64017, _OnSubPhysicalStrength);
        }

        public void Clear()
        {
            ProtocolManager.RemoveListener<PtAction<NetProtocol.UpdatePhysicalStrength>>(64016, _OnGetPhysicalStrength);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.UpdatePhysicalStrength>>(64017, _OnSubPhysicalStrength);
        }

        private void _OnSubPhysicalStrength(int errCode, NetProtocol.UpdatePhysicalStrength down = null)
        {
            if (errCode == (int)SocketErrorCode.SUCCESSFUL)
            {
                // Only this handler keeps the previous value; the 64016 handler leaves
                // LastServerPlayerPhyStrength unchanged.
                m_iLastServerPlayerPhyStrength = m_iNowServerPlayerPhyStrength;
                m_iNowServerPlayerPhyStrength = down.physicalStrength;
                m_iLastUpdatePhyStrengthTime = down.lastUpdateTime;
            }
        }

        private void _OnGetPhysicalStrength(int errCode, NetProtocol.UpdatePhysicalStrength down = null)
        {
            if (errCode == (int)SocketErrorCode.SUCCESSFUL)
            {
                m_iNowServerPlayerPhyStrength = down.physicalStrength;
                m_iLastUpdatePhyStrengthTime = down.lastUpdateTime;
            }
        }

        public int NowServerPlayerPhyStrength
        {
            get { return m_iNowServerPlayerPhyStrength; }
        }

        public int LastServerPlayerPhyStrength
        {
            get { return m_iLastServerPlayerPhyStrength; }
        }

        //根据实时时间，返回客户端自身更新的玩家体力,不会返回最大体力以上的，只会加到最大体力的那个数值
        public int NowPlayerPhyStrength
        {
            get
            {
                // The interval since the last server update, truncated to an int.
                int iElapsed = (int)TimeManager.instance.GetTimeInterval(m_iLastUpdatePhyStrengthTime);
                int iPhyStrRetValue = m_iNowServerPlayerPhyStrength;
                // This reads the maximum from PlayerManager.me, so the player record must be
                // loaded.
                int iMaxPhy = PlayerManager.me.playerMaxPhysicalStrength;

                // Example: a server value of 50, a maximum of 100 and 1000 elapsed gives 50 +
                // 1000/360 = 52; 36000 elapsed gives 150, which is capped to 100. A server value
                // already at or above the maximum is returned unchanged.
                if (iPhyStrRetValue < iMaxPhy)
                {
                    iPhyStrRetValue = iPhyStrRetValue + (iElapsed / UPDATE_TIME_SPACING);

                    if (iPhyStrRetValue >= iMaxPhy)
                        iPhyStrRetValue = iMaxPhy;
                }

                return iPhyStrRetValue;
            }
        }

        public int LastUpdatePhyStrengthTime
        {
            get { return m_iLastUpdatePhyStrengthTime; }
        }
    }

/*
 * Keeps the socket link alive and mirrors client error logs to the server. Init registers
 * listeners for logout, ping replies and server tips, hooks the send and receive handlers,
 * installs the log error handler and adds the instance to the engine tick list so Update runs each
 * tick. Update advances a fixed-step clock, and every CHECK_INTERVAL seconds it either closes a
 * socket that has had no traffic for SOCKET_TIME_OUT seconds while SenderWatcher reports a nonzero
 * sendCount, or sends a ping once enough checks have passed while online. Ping replies set the
 * system time from the server's unix time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Basic.Net.Protocol;
using Basic.Managers;
using Basic.Interfaces;
using NetProtocol;
using Global;

public class PingManager : ITickObject
{
    #region KICKOFF_Reason,请勿删除

    /// <summary>
    /// 踢下线,服务器达到最大客户端链接数
    /// </summary>
    public const int UPDATE_TPL_REASON = 1000014;

    /// <summary>
    /// 服务器超时,等待重连
    /// </summary>
    public const int SERVER_TIMEOUT = 1000015;

    #endregion

    /// <summary>
    /// Counted in steps of CHECK_INTERVAL: _timeOut grows by 2 on each check, so a value of 50
    /// sends a ping after 25 checks.
    /// </summary>
    public const int PING_INTERVAL = 50;
    public const int SOCKET_TIME_OUT = 8; // 8秒无数据返回，重连。
    public const int CHECK_INTERVAL = 2;
    /// <summary>
    /// Update adds this fixed step instead of the real frame delta, so checks track frames at the
    /// configured rate: with a frame rate of 30, 2 seconds needs 60 ticks, and a slower real frame
    /// rate stretches the gap in wall time.
    /// </summary>
    static public float ONE_FRAME_TIME = (1.0f / GameConfig.FRAME_RATE);
    static PingManager _instance = new PingManager();
    static public int CACHELOGCOUNT = 5;
    static public int MAXCHARCOUNTEACHLOG = 2500;

    public class PushLogCmd : Command
    {
        public PushLogCmd(int code, string desc = "push client-log to server")
        {
            _code = code;
            _resultType = null;
            _desc = desc;
        }
    }

    public class PushLogUp
    {
        public string log;
    }

    /// <summary>
    /// The static initializer builds the first instance while _instance is still null, so only that
    /// call gets through; any later construction throws.
    /// </summary>
    public PingManager()
    {
        if (_instance != null)
        {
            throw new UnityException("Error: Please use instance to get PingManager.");
        }
    }

    static public PingManager instance { get { return _instance; } }

    private float _lastPkgSendTime;
    private float _tickTime;
    private int _timeOut;
    /// <summary>
    /// Holds the texts of the most recent pushed logs, at most CACHELOGCOUNT of them, so a repeat
    /// among them is not sent again.
    /// </summary>
    private List<string> _pushLogs = new List<string>();

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<NetProtocol.LogOutData>>(10007, _OnLogout);
        ProtocolManager.AddListener<PtAction<NetProtocol.PingResult>>(10006, _OnPingComplete);
        ProtocolManager.AddListener<PtAction<NetProtocol.ShowServerTipsDown>>(66002, _OnRecvTips);
        ProtocolManager.instance.RegistSendHandler(_OnSend);
        ProtocolManager.instance.RegistReceiveHandler(_OnReceive);
        // Registers code 66000 with no result type before _OnLogError sends on that code.
        ProtocolManager.instance.AddCommand(new PushLogCmd(66000));
        Log.InitErrorHandler(_OnLogError);
        Engine.AddTickObject(this);
    }

    void _OnRecvTips(int errCode, NetProtocol.ShowServerTipsDown down = null)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            Hint.Show(down.tips);
        }
    }

    void _OnSend(int code)
    {
        // Send and receive both reset this stamp, so the timeout in Update measures time since
        // traffic in either direction.
        _lastPkgSendTime = Time.realtimeSinceStartup;
    }

    void _OnLogout(int errCode, NetProtocol.LogOutData down = null)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            // 由于Socket接收线程错误引起的的异常处理
            if (down.reason == UPDATE_TPL_REASON)
            {
                SocketManager.instance.Close();
            }
            else if (down.reason == SERVER_TIMEOUT)
            {//服务器超时 tcp链接中断 直接等待链接
                SocketManager.instance.Close();
            }
            else//其它原因
            {
                Alert alert = Pool.GetUI<Alert>("GUI_Alert_BtnOK");
                // The text key is built from the reason code, e.g. reason 5 looks up
                // "hint_kick_off5".
                alert.content = OTManager.Get("hint_kick_off" + down.reason);
                alert.isMaskEnableTouch = false;
                alert.RegisterOnOK(Application.Quit);
            }
        }
    }

    void _OnPingComplete(int errCode, NetProtocol.PingResult down = null)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            TimeManager.instance.SetSystemTime(down.unixtime);
        }
    }

    void _OnReceive(int code, int pkgIndex)
    {
        _lastPkgSendTime = Time.realtimeSinceStartup;
    }

    public void Update()
    {
        // When the clock reaches 2 seconds it is reset to 0 rather than reduced by 2, so any
        // leftover fraction is dropped.
        _tickTime += ONE_FRAME_TIME;

        if (_tickTime < CHECK_INTERVAL)
        {
            return;
        }
        _tickTime = 0;

        if (SocketManager.instance.socket.Connected)
        {
            _timeOut += CHECK_INTERVAL;
            // The timeout branch comes first, so a ping is never sent on the same check that
            // closes the socket.
            if (SenderWatcher.instance.sendCount > 0 && Time.realtimeSinceStartup > _lastPkgSendTime + SOCKET_TIME_OUT)
            {
                // Moving the stamp forward keeps the next checks from closing the socket again
                // before a fresh SOCKET_TIME_OUT period passes.
                _lastPkgSendTime = Time.realtimeSinceStartup;
                SocketManager.instance.Close();
            }
            else if (_timeOut >= PING_INTERVAL && AccountManager.instance.isOnline == true)
            {
                ProtocolManager.instance.SendMessage(10006, null);
                _timeOut = 0;
            }
        }
        else
        {
            // Resetting while disconnected makes the first ping after a reconnect wait a full
            // PING_INTERVAL.
            _timeOut = 0;
        }
    }

    private void _OnLogError(string log)
    {
        // Messages go to the Unity console here only when Log.isDebug is false.
        if (!Log.isDebug)
        {
            Debug.Log(log);
        }

        // Truncation runs before the duplicate check, so two long logs that share their first 2500
        // characters count as the same log.
        if (log.Length > MAXCHARCOUNTEACHLOG)
        {
            log = log.Substring(0, MAXCHARCOUNTEACHLOG);
        }

        if (!_pushLogs.Contains(log))
        {
            _pushLogs.Add(log);
            // The list works as a queue of 5: the oldest entry is dropped, and a log that has left
            // the list can be pushed again.
            if (_pushLogs.Count > CACHELOGCOUNT)
            {
                _pushLogs.RemoveAt(0);
            }
            ProtocolManager.Send(66000, new PushLogUp() { log = log });
        }
    }
}

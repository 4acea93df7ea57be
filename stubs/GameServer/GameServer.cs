// Stand-in for the game server: a plain TCP server on loopback that answers the client's requests
// with the replies its handlers expect, built from the request where it carries data. It reuses
// the client's Packet and framing and writes and reads the message bodies with Packet itself. Not
// the real server: one role per account name, kept in memory.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer
{
    // One connected client and the account it logged in with.
    private class Connection
    {
        public TcpClient m_Client;
        public Role m_Role;
    }

    private class Role
    {
        public uint m_uiID;
        public string m_strName;
        public uint m_uiCreateTime;
        public byte m_ucRookieStep;
        public byte[] m_ucForever = new byte[8];
    }

    private TcpListener m_Listener;
    private List<Connection> m_Connections = new List<Connection>();
    private Dictionary<string, Role> m_Roles = new Dictionary<string, Role>();
    private Dictionary<string, Role> m_SignRoles = new Dictionary<string, Role>();
    private Dictionary<int, Action<Connection, Packet>> m_Answers = new Dictionary<int, Action<Connection, Packet>>();
    private uint m_uiOpenServerTime = Now();
    private int m_shNextDialogID = 0;
    private ulong m_ulNextOrder = 1;

    // Told of each request that arrives (its id and body), for a look at what the client sent.
    public Action<int, byte[]> Received;

    public GameServer(int port)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        m_Answers[(int)MessageKind.CS_MSGID_RequestVerifyToken] = AnswerVerifyToken;
        m_Answers[(int)MessageKind.CS_MSGID_RequestHello] = AnswerHello;
        m_Answers[(int)MessageKind.CS_MSGID_RequestVerifySign] = AnswerVerifySign;
        m_Answers[(int)MsgID.C2SReqSaveRookieStep] = AnswerSaveRookieStep;
        m_Answers[(int)eMsgOperateType.eMsgOperateType_SC_GetOrderNo] = AnswerGetOrder;
        m_Answers[(int)eMsgOperateType.eMsgOperateType_Bus_Node] = AnswerActivity;
        m_Answers[(int)RequestCommandCode.REQ_BATTLE_BEGIN] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_BATTLE_BEGIN, (byte)0);
        m_Answers[(int)RequestCommandCode.REQ_BATTLE_OVER] = AnswerBattleOver;
        m_Answers[(int)RequestCommandCode.REQ_STAR_AWARD] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_STAR_AWARD, (byte)0, (uint)pack.GetByte());
        m_Answers[(int)RequestCommandCode.REQ_ACHIEVE_AWARD] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_ACHIEVE_AWARD, (byte)0, pack.GetByte());
        m_Answers[(int)RequestCommandCode.REQ_OPENDROPITEM] = AnswerOpenDropItem;
        m_Answers[(int)RequestCommandCode.REQ_COMPLETE_TASK] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_COMPLETE_TASK, (byte)0, pack.GetInt());
        m_Answers[(int)RequestCommandCode.REQ_ACTIVITY] = AnswerActivityState;
        m_Answers[(int)RequestCommandCode.REQ_BOSS_TOWER_AWARD] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_BOSS_TOWER_AWARD, (byte)0, pack.GetInt());
        m_Answers[(int)RequestCommandCode.REQ_RESET_BOSS_TOWER] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_RESET_BOSS_TOWER, (byte)0);
        m_Answers[(int)RequestCommandCode.REQ_SWEEP] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_SWEEP, (byte)0, pack.GetByte(), pack.GetInt());
        m_Answers[(int)RequestCommandCode.REQ_BUY_RES_ECTYPE_COUNT] = (conn, pack) => Answer(conn, RequestCommandCode.REQ_BUY_RES_ECTYPE_COUNT);
    }

    public int Port
    {
        get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
    }

    private static uint Now()
    {
        return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public void Start()
    {
        m_Listener.Start();
        Thread thread = new Thread(Accept);
        thread.IsBackground = true;
        thread.Start();
    }

    // A stopped server keeps its roles and signs and may Start again on the same port.
    public void Stop()
    {
        int port = Port;
        m_Listener.Stop();
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        Drop();
    }

    /// <summary>
    /// Closes every client connection (the client then starts its reconnect).
    /// </summary>
    public void Drop()
    {
        foreach (Connection conn in Connections())
        {
            conn.m_Client.Close();
        }
    }

    private void SendToAll(int msgID, Packet body)
    {
        foreach (Connection conn in Connections())
        {
            Send(conn, msgID, body);
        }
    }

    /// <summary>
    /// A chest notification (CCSMsgNotifyChestItem): a byte count, then item id and count pairs.
    /// </summary>
    public void SendChest(uint[] idsAndCounts)
    {
        Packet body = new Packet();
        body.PutByte((byte)(idsAndCounts.Length / 2));
        for (int i = 0; i + 1 < idsAndCounts.Length; i += 2)
        {
            body.PutUInt(idsAndCounts[i]);
            body.PutUInt(idsAndCounts[i + 1]);
        }
        SendToAll((int)MessageKind.CS_MSGID_NotifyChestItem, body);
    }

    /// <summary>
    /// A turn-card notification (S2CMsgNotifyTurnCard): always four ushort id and int count pairs.
    /// </summary>
    public void SendTurnCard(int[] idsAndCounts)
    {
        Packet body = new Packet();
        for (int i = 0; i < 4; i++)
        {
            body.PutUShort((ushort)(2 * i + 1 < idsAndCounts.Length ? idsAndCounts[2 * i] : 0));
            body.PutInt(2 * i + 1 < idsAndCounts.Length ? idsAndCounts[2 * i + 1] : 0);
        }
        SendToAll((int)MsgID.S2CNotifyTurnCard, body);
    }

    /// <summary>
    /// A task given to the player (AcceptTaskWrap): the task id.
    /// </summary>
    public void SendAcceptTask(int taskID)
    {
        Packet body = new Packet();
        body.PutInt(taskID);
        SendToAll((int)MsgID.S2CNotifyAcceptTask, body);
    }

    private List<Connection> Connections()
    {
        lock (m_Connections)
        {
            return new List<Connection>(m_Connections);
        }
    }

    private void Accept()
    {
        try
        {
            while (true)
            {
                Connection conn = new Connection();
                conn.m_Client = m_Listener.AcceptTcpClient();
                lock (m_Connections)
                {
                    m_Connections.Add(conn);
                }
                Console.WriteLine("client connected");
                Thread thread = new Thread(() => Serve(conn));
                thread.IsBackground = true;
                thread.Start();
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    private void Serve(Connection conn)
    {
        try
        {
            NetworkStream stream = conn.m_Client.GetStream();
            while (true)
            {
                byte[] body;
                int msgID = UnitySocket.ReadFrame(stream, out body);
                if (Received != null)
                {
                    Received(msgID, body);
                }
                Action<Connection, Packet> answer;
                if (m_Answers.TryGetValue(msgID, out answer))
                {
                    Console.WriteLine("msg " + msgID + " answered");
                    answer(conn, new Packet(body));
                }
                else
                {
                    Console.WriteLine("msg " + msgID + " (" + body.Length + " bytes) not answered");
                }
            }
        }
        catch (Exception)
        {
        }
        lock (m_Connections)
        {
            m_Connections.Remove(conn);
        }
        conn.m_Client.Close();
        Console.WriteLine("client disconnected");
    }

    private void Send(Connection conn, int msgID, Packet body)
    {
        byte[] frame = UnitySocket.Frame(msgID, body);
        try
        {
            lock (conn)
            {
                conn.m_Client.GetStream().Write(frame, 0, frame.Length);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("send of msg " + msgID + " failed: " + e.Message);
        }
    }

    // Any account name is accepted; a new name gets a new role. CCSMsgRequestVerifyToken: the
    // client version, then the account name. CCSMsgResponseVerifyToken: result 0 and a dialog id.
    // The sign follows the reply.
    private void AnswerVerifyToken(Connection conn, Packet pack)
    {
        pack.GetUInt();
        string name = pack.GetString();
        lock (m_Roles)
        {
            if (!m_Roles.TryGetValue(name, out conn.m_Role))
            {
                conn.m_Role = new Role();
                conn.m_Role.m_uiID = (uint)(m_Roles.Count + 1);
                conn.m_Role.m_strName = name;
                conn.m_Role.m_uiCreateTime = Now();
                m_Roles.Add(name, conn.m_Role);
            }
        }
        Packet body = new Packet();
        body.PutUShort(0);
        body.PutShort((short)Interlocked.Increment(ref m_shNextDialogID));
        Send(conn, (int)MessageKind.CS_MSGID_ResponseVerifyToken, body);
        SendSign(conn);
    }

    // CSMsgNotifySign: the sign as a fixed 33-byte string, then the time-out and the valid time.
    private void SendSign(Connection conn)
    {
        string strSign = Guid.NewGuid().ToString("N");
        lock (m_SignRoles)
        {
            m_SignRoles[strSign] = conn.m_Role;
        }
        byte[] sign = new byte[33];
        Encoding.UTF8.GetBytes(strSign, 0, strSign.Length, sign, 0);
        Packet body = new Packet();
        body.PutBytes(sign);
        body.PutUInt(300);
        body.PutUInt(3600);
        Send(conn, (int)MessageKind.CS_MSGID_NotifySign, body);
    }

    // CSMsgResponseHello: a level 1 role with one hero, in the order the client reads it.
    private void AnswerHello(Connection conn, Packet pack)
    {
        Role role = conn.m_Role;
        uint now = Now();
        Packet body = new Packet();
        body.PutUInt(now);
        body.PutUInt(role.m_uiID);
        body.PutStringNoZeroEnd(role.m_strName);
        body.PutByte(1); // level
        body.PutByte(1); // command level
        body.PutUInt(0); // command exp
        body.PutByte(0); // VIP level
        body.PutByte(0); // VIP exp
        body.PutUInt(1000); // gold
        body.PutUInt(100); // diamonds
        body.PutByte(60); // fatigue
        body.PutByte(1); // head
        body.PutByte(1); // frame
        body.PutByte(role.m_ucRookieStep);
        body.PutUInt(role.m_uiCreateTime);
        body.PutUInt(m_uiOpenServerTime);
        body.PutInt((int)((now - role.m_uiCreateTime) / 86400) + 1);
        PutActivity(body, role);
        body.PutUShort(1); // heroes: id, quality, ability
        body.PutInt(1);
        body.PutByte(1);
        body.PutInt(120);
        body.PutBool(false); // union
        body.PutUShort(3); // activity shop ids
        body.PutBytes(new byte[] { 3, 4, 5 });
        body.PutByte(5); // PvP rest
        body.PutByte(0); // PvP count
        body.PutByte(0); // reward record
        body.PutByte(1); // ordinary map
        body.PutByte(1); // ordinary ectype index
        body.PutByte(1); // elite map
        Send(conn, (int)MessageKind.CS_MSGID_ResponseHello, body);
    }

    // ActivityWrap: the day's sign, bought fatigue, hand gold, given kudos and dragon lair counts
    // (all none), then the role's forever flags.
    private static void PutActivity(Packet body, Role role)
    {
        body.PutBytes(new byte[5]);
        body.PutBytes(role.m_ucForever);
    }

    // The client replaces its whole activity state with this reply, so it carries the forever flags.
    private void AnswerActivityState(Connection conn, Packet pack)
    {
        Packet body = new Packet();
        PutActivity(body, conn.m_Role);
        Send(conn, (int)RequestCommandCode.REQ_ACTIVITY, body);
    }

    // A sign issued by this server is accepted on any new connection (the reconnect), which takes
    // over the role it was issued to. CSMsgResponseVerifySign: a ushort result.
    private void AnswerVerifySign(Connection conn, Packet pack)
    {
        byte[] sign = new byte[33];
        pack.GetBytes(sign);
        string strSign = Encoding.UTF8.GetString(sign).TrimEnd('\0');
        ushort result = 1;
        lock (m_SignRoles)
        {
            Role role;
            if (m_SignRoles.TryGetValue(strSign, out role))
            {
                conn.m_Role = role;
                result = 0;
            }
        }
        Packet body = new Packet();
        body.PutUShort(result);
        Send(conn, (int)MessageKind.CS_MSGID_ResponseVerifySign, body);
    }

    // A reply of plain values (byte, int or uint each), under the request's own id.
    private void Answer(Connection conn, RequestCommandCode code, params object[] values)
    {
        Packet body = new Packet();
        foreach (object value in values)
        {
            if (value is byte) body.PutByte((byte)value);
            else if (value is int) body.PutInt((int)value);
            else body.PutUInt((uint)value);
        }
        Send(conn, (int)code, body);
    }

    // The outcome the client reports (C2SMsgBattleOver_Req: the pass id, then the win flag) is taken
    // (BattleOverRet_OK), with a diamond multiple of 1.
    private void AnswerBattleOver(Connection conn, Packet pack)
    {
        pack.GetInt();
        Answer(conn, RequestCommandCode.REQ_BATTLE_OVER, (byte)0, pack.GetByte(), (byte)1);
    }

    // The drop item opens into one of itself (OpenDropItemWrap: result, item count, id and number).
    private void AnswerOpenDropItem(Connection conn, Packet pack)
    {
        Answer(conn, RequestCommandCode.REQ_OPENDROPITEM, (byte)0, (byte)1, (uint)pack.GetInt(), 1u);
    }

    private void AnswerSaveRookieStep(Connection conn, Packet pack)
    {
        conn.m_Role.m_ucRookieStep = pack.GetByte();
    }

    // A new order number, then the request (CSMsgRequestGetOrder) it answers.
    private void AnswerGetOrder(Connection conn, Packet pack)
    {
        Packet body = new Packet();
        body.PutULong(Interlocked.Increment(ref m_ulNextOrder));
        body.PutUShort(pack.GetUShort());
        body.PutUShort(pack.GetUShort());
        Send(conn, (int)eMsgOperateType.eMsgOperateType_SC_GetOrderNo, body);
    }

    // C2SMsgActivity: type, position. A VIP pack (AT_vippack) is bought once; bit (level + 1) of the
    // role's forever flags marks it. S2CMsgActivity: type, position, result.
    private void AnswerActivity(Connection conn, Packet pack)
    {
        ushort type = pack.GetUShort();
        ushort pos = pack.GetUShort();
        if (type != (ushort)S2CMsgActivity.ActType.AT_vippack)
        {
            return;
        }
        S2CMsgActivity.ActRes result = S2CMsgActivity.ActRes.ACT_RES_NOCHANCE;
        int bit = pos + 1;
        if ((conn.m_Role.m_ucForever[bit / 8] & (1 << (bit % 8))) == 0)
        {
            conn.m_Role.m_ucForever[bit / 8] |= (byte)(1 << (bit % 8));
            result = S2CMsgActivity.ActRes.AR_Sucess;
        }
        Packet body = new Packet();
        body.PutUShort(type);
        body.PutUShort(pos);
        body.PutUShort((ushort)result);
        Send(conn, (int)eMsgOperateType.eMsgOperateType_Bus_Node, body);
    }
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnitySystemConf;
using UnityEngine;

/// <summary>
/// One TCP connection to a game server. Each message on the wire is a u16 body length, a u16
/// message id and the body, little-endian. A receive thread frames the messages into m_RecvQueue;
/// the connect and close callbacks are queued for the main thread, which runs them in
/// RunMainThreadCalls.
/// </summary>
public class UnitySocket
{
    private static Dictionary<string, UnitySocket> s_Sockets = new Dictionary<string, UnitySocket>();

    public MsgRecvQueue m_RecvQueue = new MsgRecvQueue();
    private Queue<Action> m_MainThreadCalls = new Queue<Action>();
    private string m_strIP;
    private int m_nPort;
    private TcpClient m_Client;
    private volatile bool m_bConnected;
    private Action m_CloseCallback;

    public static UnitySocket GetSocket(string ip, int port)
    {
        string key = ip + ":" + port;
        UnitySocket socket;
        if (!s_Sockets.TryGetValue(key, out socket))
        {
            socket = new UnitySocket();
            socket.m_strIP = ip;
            socket.m_nPort = port;
            s_Sockets.Add(key, socket);
        }
        return socket;
    }

    public void SetCloseCallback(Action callback)
    {
        m_CloseCallback = callback;
    }

    public bool IsConnet()
    {
        return m_bConnected;
    }

    public void ConnectServer(Action<bool> callback)
    {
        Closed();
        TcpClient client = new TcpClient();
        lock (this)
        {
            m_Client = client;
        }
        Thread thread = new Thread(() =>
        {
            bool bSuccess = true;
            try
            {
                client.Connect(m_strIP, m_nPort);
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            lock (this)
            {
                // A connect that finishes after Closed or a newer ConnectServer counts as failed.
                bSuccess = bSuccess && client == m_Client;
                m_bConnected = bSuccess;
            }
            if (bSuccess)
            {
                Thread recv = new Thread(() => Receive(client));
                recv.IsBackground = true;
                recv.Start();
            }
            else
            {
                client.Close();
            }
            Post(() => callback(bSuccess));
        });
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Closes the connection from this side: the close callback does not run.
    /// </summary>
    public void Closed()
    {
        lock (this)
        {
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
            }
            m_bConnected = false;
        }
    }

    public void SendData(MessageKind iMsgID, Packet stMsg)
    {
        byte[] frame = Frame((int)iMsgID, stMsg);
        TcpClient client;
        lock (this)
        {
            client = m_Client;
        }
        try
        {
            client.GetStream().Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            Debug.LogWarning("send of msg " + iMsgID + " failed: " + e.Message);
        }
    }

    public void RunMainThreadCalls()
    {
        while (true)
        {
            Action call;
            lock (m_MainThreadCalls)
            {
                if (m_MainThreadCalls.Count == 0)
                {
                    return;
                }
                call = m_MainThreadCalls.Dequeue();
            }
            call();
        }
    }

    /// <summary>
    /// A message on the wire: its body's length (u16), its id (u16), then the body.
    /// </summary>
    public static byte[] Frame(int msgID, Packet body)
    {
        byte[] bytes = body.ToArray();
        byte[] frame = new byte[4 + bytes.Length];
        frame[0] = (byte)bytes.Length;
        frame[1] = (byte)(bytes.Length >> 8);
        frame[2] = (byte)msgID;
        frame[3] = (byte)(msgID >> 8);
        Array.Copy(bytes, 0, frame, 4, bytes.Length);
        return frame;
    }

    /// <summary>
    /// Reads one framed message: returns its id and gives its body.
    /// </summary>
    public static int ReadFrame(Stream stream, out byte[] body)
    {
        byte[] head = new byte[4];
        ReadFull(stream, head);
        body = new byte[head[0] | head[1] << 8];
        ReadFull(stream, body);
        return head[2] | head[3] << 8;
    }

    /// <summary>
    /// Fills buf from the stream; throws EndOfStreamException if the stream ends first.
    /// </summary>
    private static void ReadFull(Stream stream, byte[] buf)
    {
        int read = 0;
        while (read < buf.Length)
        {
            int n = stream.Read(buf, read, buf.Length - read);
            if (n == 0)
            {
                throw new EndOfStreamException();
            }
            read += n;
        }
    }

    private void Post(Action call)
    {
        lock (m_MainThreadCalls)
        {
            m_MainThreadCalls.Enqueue(call);
        }
    }

    private void Receive(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            while (true)
            {
                byte[] body;
                int msgID = ReadFrame(stream, out body);
                m_RecvQueue.Push(new ReturnMsg(msgID, body));
            }
        }
        catch (Exception)
        {
        }
        lock (this)
        {
            // Only a connection that the other side or the network ended reports the close.
            if (client != m_Client)
            {
                return;
            }
            m_Client.Close();
            m_Client = null;
            m_bConnected = false;
        }
        if (m_CloseCallback != null)
        {
            Post(m_CloseCallback);
        }
    }
}

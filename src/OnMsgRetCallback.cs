/// <summary>
/// Handles one received message: its body, positioned at the start.
/// </summary>
public delegate void OnMsgRetCallback(Packet stPacket);

/// <summary>
/// Operation ids that GameAllEx uses as keys for the order and activity replies.
/// </summary>
public enum eMsgOperateType
{
    eMsgOperateType_Bus_Node = 3001,
    eMsgOperateType_SC_GetOrderNo = 3002,
}

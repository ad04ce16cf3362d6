/// <summary>
/// One map node as read from ParamaterData: its grid index, its kind and its material id.
/// </summary>
public struct NodeData
{
    public int index;
    public NodeType type;
    public int materialIndex;
}

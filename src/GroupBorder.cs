namespace App.Controls
{
    /// <summary>
    /// A QoS group's drop target in QosGroupPanel: a LevelTile whose Tag is the group.
    /// </summary>
    public class GroupBorder : LevelTile
    {
    }
}

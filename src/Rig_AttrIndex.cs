/// <summary>
/// Column indexes of CO_RIGinfo.Rig_Attrs: 0 is the name.
/// </summary>
public enum Rig_AttrIndex {
	name = 0
}

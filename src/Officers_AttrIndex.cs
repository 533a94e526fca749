/// <summary>
/// Column indexes of COinfo.CO_Attrs: 0 is the name and 2 the passive.
/// </summary>
public enum Officers_AttrIndex {
	name = 0,
	pasv = 2
}

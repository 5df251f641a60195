/// <summary>
/// Cargo kinds: Scenes pairs these with the hay, fuel and sheep zones.
/// </summary>
public enum BarType { Alaf, Naft, Sheep }

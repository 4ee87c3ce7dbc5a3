/// <summary>
/// Holds one listed game's number, name, package name and image link.
/// </summary>
public class Details {
	public int No;
	public string Name, PackageName, imageLink;

	public Details(int No, string Name, string PackageName, string imageLink) =>
		(this.No, this.Name, this.PackageName, this.imageLink) = (No, Name, PackageName, imageLink);
}

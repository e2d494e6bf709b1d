/// <summary>
/// Objects with an optional hash that give a memento and build and restore links.
/// </summary>
public interface IMonoSerializable: IConnectedToMono
{
	int? hash { get; }
	void FormHash();
	IMonoMemento GetState();
}

public interface IConnectedToMono
{
  void CreateInterconnections();
  void SetInterconnections();
}

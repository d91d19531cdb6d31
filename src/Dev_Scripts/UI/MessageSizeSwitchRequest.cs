/// Asks for the catalog page of a maze size.
public class MessageSizeSwitchRequest
{
	public MazeSizeEnum Size { get; }

	public MessageSizeSwitchRequest(MazeSizeEnum size)
	{
		Size = size;
	}
}

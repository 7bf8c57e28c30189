/// <summary>
/// Help overlay events; GamePlayScript listens to button_k.
/// </summary>
public class control_help
{
	public delegate void OnClickEvent ();
	public event OnClickEvent button_k;
}

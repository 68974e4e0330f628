/// <summary>
/// One headline of the HUD's news ticker.
/// </summary>
public class News {
	
	public string text;
	
	public News(string text){
		this.text = text;
	}
}

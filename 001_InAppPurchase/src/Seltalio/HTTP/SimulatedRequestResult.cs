namespace Seltalio.HTTP
{
/// <summary>
/// One simulated attempt of a request: the status and text that it answers with instead of the network.
/// Status 0 simulates a connection that fails.
/// </summary>
public class SimulatedRequestResult
{
	public SimulatedRequestResult(int status, string text)
	{
		this.status = status;
		this.text = text;
	}

	public int status { get; private set; }
	public string text { get; private set; }
}
}

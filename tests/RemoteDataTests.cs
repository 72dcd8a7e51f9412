/// The player's remote data, linked at the start and called back once its set is processed.

using ElneRex.RemoteData;
using Xunit;

public class RemoteDataTests : MasterObjectTest
{
	[Fact]
	public void TheNamedSetIsProcessedAndCalledBack()
	{
		// StartScene runs inside Logged, so the Debug lines written while the remote data is
		// linked and processed end up in the returned string.
		string log = Logged(() => StartScene());

		Assert.Contains("Registering for remote data callback", log);
		Assert.Contains("Received callback as remote data has been processed", log);
		Assert.Equal("RemoteData", cRemoteDataManager.GetInstance().GetRemoteDataSetWithName("Player").m_Xml.DocumentElement.Name);
	}

	[Theory]
	[InlineData("")]
	[InlineData("Unknown")]
	public void AnEmptyOrUnknownNameRegistersNothing(string remoteDataName)
	{
		// The name is set before Start, so with an empty or unlisted name the test expects no
		// registration and no callback in the log.
		string log = Logged(() => StartScene(master => master.GetComponent<cSaveDataComponent_Player>().m_RemoteDataName = remoteDataName));

		Assert.DoesNotContain("Registering for remote data callback", log);
		Assert.DoesNotContain("Received callback", log);
	}
}

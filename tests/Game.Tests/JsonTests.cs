/*
 * Posts a score of 1500 as the logged-in user and reads the app's score list into JUser. It
 * expects one entry with that id and score. A broken JSON string must then leave _liUser empty.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JsonTests
{
	[Fact]
	public void LeaderboardReplyIsReadAndAnUnreadableOneLeavesItEmpty()
	{
		TestGame.Fresh();
		FBResult reply = null;
		FB.Login("publish_actions");
		string id = FB.UserId;
		FB.API("/me/scores", Facebook.HttpMethod.POST, null, new Dictionary<string, string> { { "score", "1500" } });
		FB.API("/" + FB.AppId + "/scores", Facebook.HttpMethod.GET, r => reply = r);
		FB.Logout();

		// reply is read right after the calls, so the test relies on the GET callback having run
		// before FB.API returned.
		JUser users = new JUser(reply.Text);
		Assert.Single(users._liUser);
		Assert.Equal(id, users._liUser[0]._id);
		Assert.Equal(1500, users._liUser[0]._score);

		users.Parse("{\"data\": [ oops");
		Assert.Empty(users._liUser);
	}
}

// Stand-in for the SmartFoxServer 2X client (Sfs2X), not the client itself: only the members that the scripts
// and the example call. There is no game server: Send prints the request and keeps it in Sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities;
using Sfs2X.Requests;

namespace Sfs2X
{
	public class SmartFox
	{
		public User MySelf;
		public List<Room> JoinedRooms = new List<Room>();
		public readonly List<IRequest> Sent = new List<IRequest>();

		public void Send(IRequest request)
		{
			Console.WriteLine("send " + request);
			Sent.Add(request);
		}
	}
}

namespace Sfs2X.Entities
{
	public class User
	{
		public int Id;
		public string Name;
		public bool IsItMe;
	}

	public class Room
	{
		public int Id;
		public List<User> UserList = new List<User>();
	}
}

namespace Sfs2X.Entities.Data
{
	public interface ISFSObject
	{
		void PutUtfString(string key, string val);
		string GetUtfString(string key);
	}

	public class SFSObject : ISFSObject
	{
		readonly Dictionary<string, string> data = new Dictionary<string, string>();
		public void PutUtfString(string key, string val) { data[key] = val; }
		public string GetUtfString(string key) { return data[key]; }
		public override string ToString() { return string.Join(" ", data.Select(d => d.Key + "=" + d.Value)); }
	}
}

namespace Sfs2X.Requests
{
	public interface IRequest { }

	public class ExtensionRequest : IRequest
	{
		public readonly string Command;
		public readonly Entities.Data.ISFSObject Params;

		public ExtensionRequest(string command, Entities.Data.ISFSObject parameters)
		{
			Command = command;
			Params = parameters;
		}

		public override string ToString() { return "extension " + Command + ": " + Params; }
	}
}

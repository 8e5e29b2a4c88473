// Example host's start: opens scene "OP", or the scene that the first argument names, then runs
// the commands read from standard input, one a line, and prints what the last frame drew.
using System;

Host host=new Host(args.Length>0?args[0]:"OP");
for(string line;(line=Console.ReadLine())!=null;)
	Console.Write(host.command(line));

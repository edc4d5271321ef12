// Stand-in for Plugin.Share (not served by any registry): the share sheet shows the message on
// the screen (standard output).
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }

    public interface IShare
    {
        Task<bool> Share(ShareMessage message);
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static bool IsSupported => true;

        public static IShare Current { get; } = new ShareImplementation();
    }

    class ShareImplementation : IShare
    {
        public Task<bool> Share(ShareMessage message)
        {
            Console.WriteLine("[share] " + message.Title + " | " + message.Text + " | " + message.Url);
            return Task.FromResult(true);
        }
    }
}

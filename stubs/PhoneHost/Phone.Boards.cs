// Phone stand-in (plays the phone platform for the app's shared code): the discussion board posts'
// web view as ESSMobile.Droid's DiscussionBoardPostsViewRenderer gives it. The page is the HTML
// the view builds (Html), kept as a document; the view's scripts (jQuery calls) change it; the
// `board` command does what a tap in the page does: the page's JavaScript bridge calls the view's
// public method of the same name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ESSMobile.Components.DiscussionBoards.Controls;
using HtmlAgilityPack;
using Xamarin.Forms;

namespace PhoneHost
{
    public partial class Phone
    {
        readonly Dictionary<WebView, HtmlDocument> pages = new Dictionary<WebView, HtmlDocument>();
        int savedImages;

        #region Renderer

        /// <summary>
        /// What the renderer does when the view is shown: the bridge, the image saver, and the
        /// page loaded from Html (then the view is told it finished loading).
        /// </summary>
        void AttachPostsView(DiscussionBoardPostsView view)
        {
            view.SaveFile = SaveBoardImage;
            view.EvaluateJavaScriptRequested += script => Task.FromResult(Evaluate(view, script));
            view.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != nameof(DiscussionBoardPostsView.Html) || string.IsNullOrEmpty(view.Html))
                    return;
                // The page is parsed into a document here and its own scripts never run, unlike a
                // platform WebView, which loads the HTML into a browser engine and runs the page's
                // JavaScript. FinishedLoading is posted to the loop as soon as the parsing is
                // done.
                view.Source = new HtmlWebViewSource { Html = view.Html };
                var page = new HtmlDocument();
                page.LoadHtml(view.Html);
                pages[view] = page;
                loop.Post(view.FinishedLoading);
            };
        }

        /// <summary>
        /// The video player page (VideoPage's bundled player): it asks the stream at its source,
        /// sending the page's token, and the screen tells how that went.
        /// </summary>
        void AttachVideoPlayer(WebView view)
        {
            view.PropertyChanged += async (sender, e) =>
            {
                // No page is loaded or run here, unlike a platform WebView. The source and token
                // are read out of the HTML by pattern, one GET is sent, and only its outcome is
                // kept as the text the screen shows.
                var html = (view.Source as HtmlWebViewSource)?.Html ?? "";
                var source = Regex.Match(html, @"src: '([^']*)'");
                var token = Regex.Match(html, @"authenticationToken:'([^']*)'");
                if (e.PropertyName != nameof(WebView.Source) || !source.Success)
                    return;
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, source.Groups[1].Value);
                request.Headers.TryAddWithoutValidation("Authorization", token.Groups[1].Value);
                using (var client = new System.Net.Http.HttpClient())
                {
                    var response = await client.SendAsync(request);
                    players[view] = $"video {source.Groups[1].Value}: " + (response.IsSuccessStatusCode ? "playing" : $"refused ({(int)response.StatusCode})");
                }
            };
        }

        readonly Dictionary<WebView, string> players = new Dictionary<WebView, string>();

        /// <summary>
        /// The renderer's SaveFile: an inline image of a post saved as a picture of the app's own.
        /// </summary>
        string SaveBoardImage(Func<Stream> getStream, string extension)
        {
            var folder = Path.Combine(DataFolder, "Pictures");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, $"{savedImages++}.{extension}");
            using (var stream = getStream())
            using (var file = File.Create(path))
                stream.CopyTo(file);
            return "file://" + path;
        }

        #endregion

        #region Scripts

        /// <summary>
        /// Runs the view's script: statements of the form $("selector or html").call(args)...;
        /// answers the last call's value (val() of an input), else null.
        /// </summary>
        string Evaluate(WebView view, string script)
        {
            // Only chains of the form $("...").name(args) are carried out, unlike a browser. Any
            // other JavaScript in the script is passed over without error, and the answer is the
            // last call's value rather than the value the script itself ends with.
            if (!pages.TryGetValue(view, out var page))
                return null;
            string result = null;
            var at = 0;
            while (true)
            {
                at = script.IndexOf("$(", at, StringComparison.Ordinal);
                if (at < 0)
                    return result;
                at += 2;
                var target = ReadString(script, ref at);
                at = script.IndexOf(')', at) + 1;
                // Only "#id" and "#id .class" selectors work here, unlike jQuery. Any other
                // selector finds nothing, so the calls chained on it change nothing.
                var nodes = target.StartsWith("<") ? Fragment(target) : Select(page, target);
                while (at < script.Length && script[at] == '.')
                {
                    var open = script.IndexOf('(', at);
                    var call = script.Substring(at + 1, open - at - 1);
                    at = open + 1;
                    var args = ReadArguments(script, ref at);
                    result = Call(page, nodes, call, args);
                }
            }
        }

        static string Call(HtmlDocument page, List<HtmlNode> nodes, string call, List<string> args)
        {
            foreach (var node in nodes)
            {
                // Calls not listed here are ignored. Every call except a val() with no argument
                // answers null, where jQuery would return its object.
                switch (call)
                {
                    case "append": foreach (var child in Fragment(args[0])) node.AppendChild(child); break;
                    case "remove": node.Remove(); break;
                    case "show": node.SetAttributeValue("style", Regex.Replace(node.GetAttributeValue("style", ""), @"display:\s*none;?", "")); break;
                    // hide replaces the whole style attribute, unlike jQuery, which only sets
                    // display and keeps the element's other inline styles.
                    case "hide": node.SetAttributeValue("style", "display: none;"); break;
                    case "html": node.InnerHtml = args[0]; break;
                    case "attr": node.SetAttributeValue(args[0], args[1]); break;
                    case "val":
                        if (args.Count == 0)
                            return node.GetAttributeValue("value", "");
                        node.SetAttributeValue("value", args[0]);
                        break;
                    case "insertAfter":
                        // Only the first element the selector finds is used; jQuery inserts after
                        // each match.
                        var anchor = Select(page, args[0]).FirstOrDefault();
                        anchor?.ParentNode.InsertAfter(node, anchor);
                        break;
                }
            }
            return null;
        }

        static List<HtmlNode> Fragment(string html)
        {
            var fragment = new HtmlDocument();
            fragment.LoadHtml(html);
            return fragment.DocumentNode.ChildNodes.Select(node => node.CloneNode(true)).ToList();
        }

        /// <summary>
        /// "#id" or "#id .class".
        /// </summary>
        static List<HtmlNode> Select(HtmlDocument page, string selector)
        {
            var parts = selector.Split(' ', 2);
            var node = ById(page, parts[0].TrimStart('#'));
            if (node == null)
                return new List<HtmlNode>();
            if (parts.Length == 1)
                return new List<HtmlNode> { node };
            return node.Descendants().Where(d => d.HasClass(parts[1].TrimStart('.'))).ToList();
        }

        /// <summary>
        /// The element with the ID, also one a script added.
        /// </summary>
        static HtmlNode ById(HtmlDocument page, string id) => page.DocumentNode.SelectSingleNode($"//*[@id='{id}']");

        static string ReadString(string script, ref int at)
        {
            var quote = script[at++];
            var text = new StringBuilder();
            for (; script[at] != quote; at++)
            {
                if (script[at] == '\\')
                    at++;
                text.Append(script[at]);
            }
            at++;
            return text.ToString();
        }

        /// <summary>
        /// The arguments up to the closing parenthesis: strings kept, functions skipped.
        /// </summary>
        static List<string> ReadArguments(string script, ref int at)
        {
            var args = new List<string>();
            var depth = 0;
            while (at < script.Length)
            {
                var c = script[at];
                if ((c == '"' || c == '\'') && depth == 0)
                    args.Add(ReadString(script, ref at));
                else if (c == '"' || c == '\'')
                    ReadString(script, ref at);
                else
                {
                    at++;
                    if (c == '(' || c == '{')
                        depth++;
                    else if ((c == ')' || c == '}') && depth > 0)
                        depth--;
                    else if (c == ')')
                        break;
                }
            }
            if (at < script.Length && script[at] == ';')
                at++;
            return args;
        }

        #endregion

        #region Screen

        /// <summary>
        /// The posts as the user reads them: "post N" and its replies "reply N.M", each with its
        /// text, reactions (* mine) and what can be tapped; or the video the player plays.
        /// </summary>
        string BoardText(WebView view)
        {
            if (players.TryGetValue(view, out var player))
                return player;
            if (!(view is DiscussionBoardPostsView) || !pages.TryGetValue(view, out var page))
                return null;
            var text = new StringBuilder();
            var post = -1;
            var reply = 0;
            foreach (var node in ById(page, "posts")?.ChildNodes.Where(Visible) ?? Enumerable.Empty<HtmlNode>())
            {
                if (node.HasClass("post"))
                {
                    reply = 0;
                    var type = Path.GetFileNameWithoutExtension(node.SelectSingleNode(".//img[@class='postImage']")?.GetAttributeValue("src", "")).Replace("Black", "").Replace("_icon", "");
                    text.Append($"\n  post {++post}: {Header(node)} [{type}] {Quote(Text(node.SelectSingleNode(".//div[@class='postContent']")))}{Footer(node)}");
                }
                else if (node.HasClass("reply"))
                    text.Append($"\n    reply {post}.{reply++}: {Header(node)} {Quote(Text(node.SelectSingleNode(".//div[@class='postContent']")))}{Footer(node)}");
                else if (node.HasClass("newReplyWrapper"))
                    text.Append($"\n    reply box: {Quote(node.SelectSingleNode(".//input").GetAttributeValue("value", ""))} [Post]");
                else if (node.HasClass("viewAllReplies"))
                    text.Append($"\n    [{Text(node)}]");
            }
            return text.Length == 0 ? "(no posts)" : text.ToString();
        }

        static bool Visible(HtmlNode node) => node.NodeType == HtmlNodeType.Element && !Regex.IsMatch(node.GetAttributeValue("style", ""), @"display:\s*none");

        static string Header(HtmlNode node)
        {
            var labels = node.SelectSingleNode("./div[@class='postHeader']").SelectNodes("./label");
            return string.Join(" ", labels.Select(Text));
        }

        static string Footer(HtmlNode node)
        {
            var footer = node.SelectSingleNode("./div[@class='postFooter']");
            var parts = new List<string>();
            foreach (var reaction in new[] { "like", "interesting", "celebrate" })
            {
                var icon = footer.SelectSingleNode($".//img[substring(@id, string-length(@id) - {reaction.Length}) = '_{reaction}']");
                var count = icon?.ParentNode.SelectSingleNode("./label");
                if (icon != null)
                    parts.Add($"{reaction} {(Text(count) == "" ? "0" : Text(count))}{(icon.GetAttributeValue("src", "").Contains("Filled") ? "*" : "")}");
            }
            var interactions = footer.SelectNodes("./div[not(@class)]");
            if (interactions != null)
                parts.AddRange(interactions.Select(div => $"[{Text(div)}]"));
            var pin = footer.SelectSingleNode(".//img[contains(@id, '_pinPost')]");
            if (pin != null && Visible(pin))
                parts.Add("pinned");
            return " | " + string.Join(" ", parts);
        }

        /// <summary>
        /// What the user reads of an element: its text, [image]/[video] for pictures, ( ) for a
        /// choice and [value] for a button.
        /// </summary>
        static string Text(HtmlNode node)
        {
            if (node == null)
                return "";
            var text = new StringBuilder();
            foreach (var part in node.DescendantsAndSelf().Where(n => n.Ancestors().Append(n).All(a => a.NodeType != HtmlNodeType.Element || Visible(a))))
            {
                if (part.NodeType == HtmlNodeType.Text)
                    text.Append(WebUtility.HtmlDecode(part.InnerText));
                else if (part.Name == "label" || part.Name == "div" || part.Name == "p" || part.Name == "br")
                    text.Append(' ');
                else if (part.Name == "img" && !part.HasClass("videoPlayButton"))
                    text.Append(part.HasClass("videoThumbnail") ? " [video] " : " [image] ");
                else if (part.Name == "input" && part.GetAttributeValue("type", "") == "radio")
                    text.Append(part.GetAttributeValue("checked", null) != null ? " (x) " : " ( ) ");
                else if (part.Name == "input" && part.GetAttributeValue("type", "") == "button")
                    text.Append($" [{part.GetAttributeValue("value", "")}] ");
            }
            return Regex.Replace(text.ToString(), @"\s+", " ").Trim();
        }

        #endregion

        #region Canvas

        /// <summary>
        /// Pixels to a view unit for the canvases painted live.
        /// </summary>
        const double Density = 2;

        readonly System.Runtime.CompilerServices.ConditionalWeakTable<SkiaSharp.Views.Forms.SKCanvasView, string> canvasText = new System.Runtime.CompilerServices.ConditionalWeakTable<SkiaSharp.Views.Forms.SKCanvasView, string>();

        /// <summary>
        /// What the canvas renderer does while a canvas is on screen: the page is laid out on the
        /// phone's screen, and each canvas that asks for it is painted at the screen's density,
        /// until none asks again.
        /// </summary>
        void PaintCanvases()
        {
            // At most ten paint rounds run per command. Each canvas is painted at the fixed
            // density of 2 rather than the phone's own, and it is shown only as its size and a
            // count of the pixels that differ from its commonest colour.
            for (var round = 0; round < 10; round++)
            {
                var canvases = Shown(TopPage).OfType<SkiaSharp.Views.Forms.SKCanvasView>().ToList();
                if (canvases.Count == 0)
                    return;
                TopRoot.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
                var dirty = canvases.Where(canvas => canvas.NeedsPaint && canvas.Width > 0 && canvas.Height > 0).ToList();
                if (dirty.Count == 0)
                    return;
                foreach (var canvas in dirty)
                {
                    using (var picture = canvas.Draw((int)(canvas.Width * Density), (int)(canvas.Height * Density)))
                    using (var bitmap = SkiaSharp.SKBitmap.FromImage(picture))
                    {
                        var background = bitmap.Pixels.GroupBy(pixel => pixel).OrderByDescending(group => group.Count()).First();
                        canvasText.AddOrUpdate(canvas, $"{bitmap.Width}x{bitmap.Height} px, {bitmap.Pixels.Length - background.Count()} px drawn over {background.Key}");
                    }
                }
                loop.Pump();
            }
        }

        /// <summary>
        /// A finger on the element with a TouchEffect: down at the first point, moved through the
        /// others, up at the last; points in view units ("x,y").
        /// </summary>
        void Draw(string points)
        {
            var target = Shown(TopPage).OfType<View>().FirstOrDefault(view => view.Effects.OfType<ESSMobile.Effects.TouchEffect>().Any()) ?? throw new PhoneException("nothing on screen takes touches");
            var effect = target.Effects.OfType<ESSMobile.Effects.TouchEffect>().First();
            var path = points.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(point => point.Split(',')).Select(xy => new Point(double.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture))).ToList();
            if (path.Count == 0)
                throw new PhoneException("draw x,y x,y ...");
            effect.OnTouchAction(target, new ESSMobile.Effects.TouchActionEventArgs(1, ESSMobile.Enums.TouchActionType.Pressed, path[0], true));
            foreach (var point in path.Skip(1))
                effect.OnTouchAction(target, new ESSMobile.Effects.TouchActionEventArgs(1, ESSMobile.Enums.TouchActionType.Moved, point, true));
            effect.OnTouchAction(target, new ESSMobile.Effects.TouchActionEventArgs(1, ESSMobile.Enums.TouchActionType.Released, path.Last(), false));
        }

        #endregion

        #region Commands

        /// <summary>
        /// `board VERB N` on post N, or on reply N.M: what a tap in the posts' page does through the
        /// page's JavaScript bridge.
        /// </summary>
        void Board(string rest)
        {
            var view = Shown(TopPage).OfType<DiscussionBoardPostsView>().FirstOrDefault() ?? throw new PhoneException("no board posts on screen");
            var page = pages.TryGetValue(view, out var shown) ? shown : throw new PhoneException("the posts have not loaded");
            var words = rest.Split(' ', 3);
            var (verb, target, text) = (words[0], words.ElementAtOrDefault(1) ?? "", words.ElementAtOrDefault(2));
            if (verb == "scroll")
            {
                view.LoadMorePosts();
                return;
            }
            var id = FindPostElement(page, target, out var isReply);
            switch (verb)
            {
                case "like": if (isReply) view.LikeReply(id); else view.LikePost(id); break;
                case "interesting": if (isReply) view.InterestingReply(id); else view.InterestingPost(id); break;
                case "celebrate": if (isReply) view.CelebrateReply(id); else view.CelebratePost(id); break;
                case "more": if (isReply) view.DisplayReplyOptions(id); else view.DisplayPostOptions(id); break;
                case "who": if (isReply) view.DisplayUsersInteractReply(id); else view.DisplayUsersInteractPost(id); break;
                case "image": if (isReply) view.EditReplyImage(id); else view.EditImage(id); break;
                case "all": view.ViewAllReplies(id); break;
                case "video": view.VideoClicked(id); break;
                case "reply":
                    if (text == null)
                    {
                        view.ReplyPost(id);
                        break;
                    }
                    var box = ById(page, id + "_newReplyWrapper");
                    if (box == null || !Visible(box))
                        throw new PhoneException($"no reply box shown under post {target}: `board reply {target}` first");
                    ById(page, id + "_newReply").SetAttributeValue("value", text);
                    view.PostNewReply(id, text);
                    break;
                case "answer":
                    var choices = page.DocumentNode.SelectNodes($"//input[@name='{id}_surveyAnswer']")?.ToList() ?? throw new PhoneException($"post {target} has no survey to answer");
                    var choice = choices.FirstOrDefault(c => Text(c.ParentNode.SelectSingleNode("./label")) == text) ?? (int.TryParse(text, out var index) ? choices.ElementAtOrDefault(index) : null) ?? throw new PhoneException($"no answer '{text}'");
                    choice.SetAttributeValue("checked", "checked");
                    view.AnswerSurvey(id, int.Parse(choice.GetAttributeValue("value", "")));
                    break;
                default: throw new PhoneException($"unknown board command '{verb}' (README, \"Phone stand-in commands\")");
            }
        }

        /// <summary>
        /// The element ID of post N or reply N.M as the screen numbers them.
        /// </summary>
        static string FindPostElement(HtmlDocument page, string target, out bool isReply)
        {
            var numbers = target.Split('.');
            isReply = numbers.Length > 1;
            if (!int.TryParse(numbers[0], out var post))
                throw new PhoneException($"'{target}' is not a post (N) or reply (N.M)");
            var nodes = ById(page, "posts")?.ChildNodes.Where(Visible).ToList() ?? new List<HtmlNode>();
            var postNode = nodes.Where(n => n.HasClass("post")).ElementAtOrDefault(post) ?? throw new PhoneException($"no post {post}");
            var node = postNode;
            if (isReply)
            {
                var replies = nodes.Skip(nodes.IndexOf(postNode) + 1).TakeWhile(n => !n.HasClass("post")).Where(n => n.HasClass("reply"));
                node = replies.ElementAtOrDefault(int.Parse(numbers[1])) ?? throw new PhoneException($"no reply {target}");
            }
            var elementID = node.Id;
            return elementID.Substring(0, elementID.LastIndexOf('_'));
        }

        #endregion
    }
}

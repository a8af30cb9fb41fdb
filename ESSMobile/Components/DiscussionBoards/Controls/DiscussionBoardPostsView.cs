/*
 * Renders a discussion board as one generated HTML page inside a WebView and handles the actions
 * that page reports back by element ID. Posts and replies from the bound DiscussionBoard are
 * copied into DiscussionBoardPostHtml entries kept in postsHtml. Each entry gets a fresh GUID
 * element ID that prefixes every DOM id belonging to it. Markup is built with StringBuilders, and
 * reaction icons and counts are filled in afterwards by jQuery snippets run through
 * EvaluateJavaScriptAsync. Action methods find the entry in postsHtml, call
 * DiscussionBoardManagerProxy, and mirror the change into the DOM with more jQuery. A full Refresh
 * rebuilds postsHtml and the Html string, a load-more Refresh appends to both, and the refreshing
 * flag, lastRowCount and stopRefreshing coordinate the paging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ESSMobile.Components.DiscussionBoards.Classes;
using ESSMobile.Components.DiscussionBoards.Views;
using ESSMobile.Helpers;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.DiscussionBoards;
using Fenbero.services.Classes;
using Xamarin.Forms;

namespace ESSMobile.Components.DiscussionBoards.Controls
{
    /// <summary>
    /// A WebView whose whole content comes from the bound DiscussionBoard. Posts are rendered once
    /// as HTML. Later changes such as reactions, new replies, deletions and survey votes are
    /// applied as jQuery statements against element ids built from each entry's ElementID, so the
    /// C# that builds ids and the C# that targets them must stay in step.
    /// </summary>
    public class DiscussionBoardPostsView : WebView
    {
        /// <summary>
        /// Bindable source of posts. OnPropertyChanged starts a full, non-paging Refresh whenever
        /// this property reports a change.
        /// </summary>
        public static readonly BindableProperty DiscussionBoardProperty =
            BindableProperty.Create("DiscussionBoard", typeof(DiscussionBoard), typeof(DiscussionBoardPostsView), null,
                BindingMode.OneWay);

        /// <summary>
        /// When true, BuildPosts renders every reply instead of stopping after two, and
        /// LoadMorePosts never asks for another page.
        /// </summary>
        public static readonly BindableProperty IsViewAllRepliesProperty =
            BindableProperty.Create("IsViewAllReplies", typeof(bool), typeof(DiscussionBoardPostsView), null,
                BindingMode.OneWay);

        /// <summary>
        /// The six option labels are built once in the constructor. PostOptionSelected and
        /// ReplyOptionSelected recognise the option the user picked by comparing the returned text
        /// with these same strings, so the values passed to DisplayOptions and the values compared
        /// must come from these fields.
        /// </summary>
        private readonly string DELETEPOST;
        private readonly string DELETEREPLY;
        private readonly string EDITPOST;
        private readonly string EDITREPLY;
        /// <summary>
        /// Supplies the bundle directory. Every icon file name in the markup and in the reaction
        /// scripts is joined onto it with Path.Combine.
        /// </summary>
        private readonly IFileHelper fileHelper = DependencyService.Get<IFileHelper>();
        private readonly string REPORTPOST;
        private readonly string REPORTREPLY;
        private string html;
        /// <summary>
        /// Number of entries in postsHtml just before LoadMorePosts requested another page. A
        /// load-more Refresh compares against it to find the entries it added and to detect an
        /// empty page.
        /// </summary>
        private int lastRowCount;
        /// <summary>
        /// Every rendered post in render order, each holding its replies. All element-ID lookups go
        /// through this list. A full Refresh replaces it with an empty list, and BuildPosts appends
        /// to it. BuildPosts always gives a post a non-null Replies list.
        /// </summary>
        private List<DiscussionBoardPostHtml> postsHtml;
        /// <summary>
        /// Guard against overlapping Refresh calls. A call made while another is running returns at
        /// once and is not queued.
        /// </summary>
        private bool refreshing;
        /// <summary>
        /// Once set, LoadMorePosts stops requesting pages. Within this class it is only ever set to
        /// true.
        /// </summary>
        public bool stopRefreshing;

        /// <summary>
        /// Read once in the constructor. Every dark or light choice of colour and icon file reads
        /// this field, so the generated page keeps the theme that was active at construction.
        /// </summary>
        private OSAppTheme theme;
        /// <summary>
        /// The reply currently loaded into a reply box for editing. While it is non-null, the next
        /// PostNewReply updates this reply instead of creating one. PostNewReply clears it after
        /// updating the DOM.
        /// </summary>
        private DiscussionBoardPostHtml editingReply;

        /// <summary>
        /// Called once for each inline base64 image in a post or reply. It receives a factory that
        /// opens the decoded bytes and the image subtype, for example "png", and returns the path
        /// that replaces the data URI in the content. When it is null, inline images stay embedded
        /// and no image gets an edit handler.
        /// </summary>
        public Func<Func<Stream>, string, string> SaveFile { get; set; }

        public DiscussionBoard DiscussionBoard
        {
            get => (DiscussionBoard) GetValue(DiscussionBoardProperty);
            set => SetValue(DiscussionBoardProperty, value);
        }

        public bool IsViewAllReplies
        {
            get => (bool) GetValue(IsViewAllRepliesProperty);
            set => SetValue(IsViewAllRepliesProperty, value);
        }

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        /// <summary>
        /// Holds the full generated document. The setter raises a change notification for Html. A
        /// full Refresh assigns it from the string built on a background thread.
        /// </summary>
        public string Html
        {
            get => html;
            set
            {
                html = value;
                OnPropertyChanged("Html");
            }
        }

        /// <summary>
        /// Builds the localised option labels. It renders only if a board is already set, which the
        /// property's null default normally rules out, so rendering usually starts from
        /// OnPropertyChanged.
        /// </summary>
        public DiscussionBoardPostsView()
        {
            // Each label joins a localised verb and noun with a space, for example the Edit text,
            // a space, then the Post text. The same text later identifies the chosen option.
            EDITPOST = LanguageStrings.All_Edit + " " + LanguageStrings.DiscussionBoards_Post;
            DELETEPOST = LanguageStrings.All_Delete + " " + LanguageStrings.DiscussionBoards_Post;
            REPORTPOST = LanguageStrings.Report + " " + LanguageStrings.DiscussionBoards_Post;
            EDITREPLY = LanguageStrings.All_Edit + " " + LanguageStrings.DiscussionBoard_Reply;
            DELETEREPLY = LanguageStrings.All_Delete + " " + LanguageStrings.DiscussionBoard_Reply;
            REPORTREPLY = LanguageStrings.Report + " " + LanguageStrings.DiscussionBoard_Reply;

            if (DiscussionBoard != null)
                Refresh();
            theme = Application.Current.RequestedTheme;
        }

        /// <summary>
        /// Hooks the bindable-property change notification. A new DiscussionBoard triggers a full
        /// rebuild. If a refresh is already running, Refresh returns early and this board is not
        /// rendered by that call.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "DiscussionBoard") Refresh();
        }

        public void Cleanup()
        {
        }

        /// <summary>
        /// Two modes. Without loadMore it discards all entries and rebuilds the whole document.
        /// With loadMore it converts posts from firstIndex onward, appends their markup to #posts
        /// and paints their reactions. It is async void, so callers cannot await it, and exceptions
        /// are not returned to them.
        /// </summary>
        public async void Refresh(int firstIndex = 0, bool loadMore = false)
        {
            if (refreshing)
                return;

            refreshing = true;
            // Shown for both modes and hidden once the branch has finished, right before the guard
            // is released.
            HelperMethods.ShowBusyIndicator();
            if (!loadMore)
            {
                // Starting from an empty list makes BuildPosts treat every post as new, so
                // BuildHtml renders all of them. If the board or its Posts is null, the list stays
                // empty and Html keeps its previous value.
                postsHtml = new List<DiscussionBoardPostHtml>();
                if (DiscussionBoard != null && DiscussionBoard.Posts != null)
                    Html = await Task.Run(() =>
                    {
                        return BuildHtml();
                    });
            }
            else
            {
                // BuildPosts appends entries for DiscussionBoard.Posts from firstIndex onward and
                // returns markup only for the entries it added in this call.
                BuildPosts(firstIndex, out var newPostsHtml);

                // lastRowCount was recorded by LoadMorePosts before it asked for the next page. An
                // unchanged count means the page added no posts. For example, 20 entries before
                // and still 20 after sets stopRefreshing, and scrolling no longer requests pages.
                if (postsHtml.Count == lastRowCount) stopRefreshing = true;

                // The markup goes inside a single-quoted JavaScript string literal. Backslashes
                // are doubled first so that the backslashes added by the later replacements are
                // not doubled again. Then apostrophes, carriage returns and line feeds are
                // escaped. For example, it's becomes it\'s.
                await EvaluateJavaScriptAsync("$(\"#posts\").append('" +
                                              newPostsHtml.ToString().Replace("\\", "\\\\").Replace("'", "\\'")
                                                  .Replace("\r", "\\r").Replace("\n", "\\n") + "')");
                // The entries added by this load start at index lastRowCount. Prepend paints the
                // post itself before its replies.
                foreach (var post in postsHtml.Skip(lastRowCount))
                    foreach (var item in post.Replies.Prepend(post))
                        await EvaluateJavaScriptAsync(RenderReactions(item));
            }

            HelperMethods.HideBusyIndicator();
            refreshing = false;
        }

        /// <summary>
        /// The generated markup leaves reaction icons unfilled and count labels empty, so this
        /// paints every post and reply from postsHtml. It then attaches the handler that requests
        /// more posts at the bottom of the scroll area. It needs postsHtml to exist, so it must run
        /// after at least one Refresh has started.
        /// </summary>
        public async void FinishedLoading()
        {
            foreach (var post in postsHtml)
            {
                await EvaluateJavaScriptAsync(RenderReactions(post));
                if (post.Replies != null)
                    foreach (var reply in post.Replies)
                        await EvaluateJavaScriptAsync(RenderReactions(reply));
            }

            // The handler fires when scrollTop plus innerHeight reaches scrollHeight. For example,
            // scrollHeight 2000, innerHeight 600 and scrollTop 1400 fires it. On iOS it posts a
            // message through the WebKit handler named loadMorePosts. Other platforms call a
            // loadMorePosts function directly.
            if (Device.RuntimePlatform == Device.iOS)
                await EvaluateJavaScriptAsync(
                    "$(\"#posts\").scroll(function() { if ($(this).scrollTop() + $(this).innerHeight() >= $(this)[0].scrollHeight) { window.webkit.messageHandlers.loadMorePosts.postMessage('asdf'); } })");
            else
                await EvaluateJavaScriptAsync(
                    "$(\"#posts\").scroll(function() { if ($(this).scrollTop() + $(this).innerHeight() >= $(this)[0].scrollHeight) { loadMorePosts(); } })");
        }

        /// <summary>
        /// Requests the next page from the board page, using the last rendered post as the point to
        /// continue from. The board page's Refresh is expected to update DiscussionBoard and call
        /// back into a load-more Refresh, which then sees the recorded count.
        /// </summary>
        public void LoadMorePosts()
        {
            // Paging runs only in the normal board view, not the all-replies view, and only when
            // the board's post list holds at least 10 posts.
            if (!IsViewAllReplies && DiscussionBoard.Posts != null && DiscussionBoard.Posts.Count >= 10)
            {
                // Recorded before the request so a load-more Refresh can tell which entries are
                // new and whether any arrived.
                lastRowCount = postsHtml.Count;
                if (!stopRefreshing)
                {
                    // The last rendered post's ID and change date are passed on as the
                    // continuation point. The call is marshalled to the main thread.
                    var lastPost = postsHtml.Last();
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        App.Singleton.DiscussionBoardPage.Refresh(false, lastPost.PostID, lastPost.ChangeDate);
                    });
                }
            }
        }

        /// <summary>
        /// Assembles the complete document. The head holds the viewport and charset tags, the
        /// jQuery slim script, and the styles. The body holds a #posts container with every post.
        /// The lang attribute comes from the app culture. All later scripts target #posts or ids
        /// inside it.
        /// </summary>
        private string BuildHtml()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("<!DOCTYPE html>");
            sb.Append("<html lang=\"" + App.Singleton.Culture + "\">");
            sb.Append("<head>");
            sb.Append("<meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">");
            sb.Append("<meta charset=\"UTF-8\">");
            // jQuery is loaded with a subresource-integrity hash and crossorigin set. Every script
            // this class runs calls $, so none of them work unless this script loads and matches
            // the hash.
            sb.Append(
                "<script src=\"https://code.jquery.com/jquery-3.6.0.slim.min.js\" integrity=\"sha256-u7e5khyithlIdTpu22PHhENmPcRdFiHRjhAuHcs05RI=\" crossorigin=\"anonymous\"></script>");
            sb.Append(BuildStyles());
            sb.Append("</head>");
            sb.Append("<body>");
            sb.Append("<main>");
            sb.Append("<div id=\"posts\">");
            // Refresh has just emptied postsHtml, so starting at index 0 renders every post on the
            // board.
            BuildPosts(0, out var htmlPosts);
            sb.Append(htmlPosts.ToString());
            sb.Append("</div>");
            sb.Append("</main>");
            sb.Append("</body>");
            sb.Append("</html>");

            return sb.ToString();
        }

        /// <summary>
        /// Returns the style block. Theme-dependent colours are spliced into a verbatim string by
        /// concatenation, so the CSS braces need no escaping. #posts is the scrolling element
        /// (height 100%, overflow-y auto), which is why the scroll handler and append target #posts
        /// and not the window.
        /// </summary>
        private string BuildStyles()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("<style>");
           
            sb.Append(
                @"
            * {
                font-family: Arial, Helvetica, sans-serif;
            }

            html,
            body {
                width: 100%;
                height: 100%;
                margin: 0;
                padding: 0;
            }

            main {
                height: 100%;
                width: 100%;
            }

            body {
                width: 100%;
                display: flex;
                flex-direction: column;
                align-items: center;
            }

            #posts {
                width: 100%;
                height: 100%;
                overflow-y: auto;
                background-color: " + (theme == OSAppTheme.Dark ? "#0C0C0C" : "white") + @";
                display: flex;
                flex-direction: column;
                align-items: center;
            }

            .postHeader {
                display: flex;
                flex-direction: row;
                justify-content: start;
                align-items: flex-end;
            }

            .post {
                width: calc(100% - 40px);
                border: 1px solid #A4A6A7;
                border-radius: 5px;
                box-shadow: none;
                padding: 10px;
                margin: 10px;
                background-color: " + (theme == OSAppTheme.Dark? "#0C0C0C" : "white") + @";
            }

            .username {
                font-weight: bold;
                color: #00AEEF;
                font-size: 18px;
                margin: 0 10px 0 0;
            }

            .date {
                font-size: 15px;
                color: " + (theme == OSAppTheme.Dark ? "#FFFFFF" : "gray") + @";
            }

            .postContainer {
                display: flex;
                flex-direction: row;
                align-items: flex-start;
                width: 100%;
            }
            .postImage {
                margin: 10px 5px;
            }
            .postContent {
                margin: 10px 5px;
                flex: 1;
                display: flex;
                flex-direction: column;
                width: calc(100% - 50px);
                color: " + (theme == OSAppTheme.Dark ? "#FFFFFF" : "black") + @";
            }
            .postFooter {
                display: flex;
                flex-direction: row;
                align-items: flex-end;
            }
            .reactionWrapper {
                position: relative;
                display: flex;
                flex-direction: row;
                width: 32px;
                height: 32px;
                justify-content: flex-start;
                align-items: flex-end;
                float: left;
                margin: 0 5px 0 0;
            }
            .reactionWrapper img {
                width: 28px;
                height: 28px;
            }
            .reactionCount {
                position: absolute;
                top: 0;
                right: 0;
                display: inline;
                font-size: 12px;
            }
            .newReplyWrapper {
                width: 80%;
                align-self: flex-end;
                background-color: " + (theme == OSAppTheme.Dark ? "#F5F5F5" : "#A4A6A7") + @";
                padding: 5px;
                border-radius: 20px;
                margin: 0 10px 0 0;
            }
            .newReplyContainer {
                background-color: " + (theme == OSAppTheme.Dark ? "#0C0C0C" : "#FFFFFF") + @";
                width: 100%;
                border-radius: 20px;

            }
            .newReplyInput {
                width: calc(100% - 60px);
                padding: 10px;
                font-size: 16px;
                border-radius: 20px 0 0 20px;
                border: none;
            }
            .postReplyButton {
                color: #00AEEF;
                font-weight: bold;
            }
            .reply {
                width: 80%;
                border: 1px solid #A4A6A7;
                border-radius: 5px;
                box-shadow: none;
                padding: 10px;
                margin: 10px;
                align-self: flex-end;
                background-color: " + (theme == OSAppTheme.Dark ? "#181818" : "#F5F5F5") + @";
            }
            .viewAllReplies {
                color: #00AEEF;
                font-weight: bold;
                padding: 0 0 10px 0;
            }
            .separator {
                height: 1px;
                background-color: #A4A6A7;
                width: 90%;
                display: inline-block;
                padding: 1px 0 0 0;
                margin: 10px 0;
            }
            .surveyWrapper {
                margin: 10px 0 0 0;
                width: 100%;
            }
            .surveyAnswer {
                width: 100%;
                height: 30px;
                margin: 5px 0;
                display: flex;
                flex-direction: row;
                align-items: center;
            }
            .surveyAnswer input {
                margin: 0;
                height: 18px;
                width: 18px;
            }
            .surveyAnswer label {
                margin: 0 0 0 10px;
                flex: 1;
            }
            .surveyResult {
                width: 100%;
                display: flex;
                flex-direction: row;
                margin: 5px 0;
                align-items: center;
            }
            .answerResult {
                height: 30px;
                background-color: #00AEEF;
            }
            .resultPercent {
                margin: 0 10px;
                font-weight: bold;
                color: gray;
            }
            .resultAnswer {
                overflow: hidden;
                white-space: nowrap;
                text-overflow: ellipsis;
            }
            .surveyAnswerButton {
                padding: 10px 20px;
                background-color: #ABE8FD;
                border: none;
            }
            .editDeleteWrapper {
                align-self: flex-end;
                flex: 1;
                display: flex;
                justify-content: flex-end;
            }
            .editDeleteWrapper img {
                margin: 0 5px;
                height: 28px;
            }
			.videoProcessing {
				flex: 1;
				display: flex;
				flex-direction: column;
				justify-content: center;
				align-items: center;
				padding: 5px;
                background-color: #E7E9EA;
                color: black;
			}
			.busyIndicator {
				border: 6px solid #eaeced; /* Light grey */
				border-top: 6px solid #000000;
				border-radius: 50%;
				width: 60px;
				height: 60px;
				margin-top: 40px;
				margin-bottom: 40px;
				animation: spin 2s linear infinite;
			}
            .videoWrapper {
                width: 100%;
                position: relative;
                display: flex;
                justify-content: center;
                align-items: center;
            }
            .videoThumbnail {
                max-width: 100%;
                max-height: 100%;
                margin: auto;
                width: auto;
                height: auto;
            }
            .videoPlayButton {
                height: 48px;
                width: 48px;
                position: absolute;
                left: 0;
                top: 0;
                right: 0;
                bottom: 0;
                margin: auto;
            }
            @keyframes spin {
                0% { transform: rotate(0deg); }
                100% { transform: rotate(360deg); }
            }
            ");

            sb.Append("</style>");

            return sb.ToString();
        }

        /// <summary>
        /// Works in two phases. It first converts board posts from firstIndex onward into new
        /// entries in postsHtml. It then renders only the entries added by this call. The markup is
        /// returned through the out parameter. A null board or a null Posts list gives empty markup
        /// and adds nothing.
        /// </summary>
        private void BuildPosts(int firstIndex, out System.Text.StringBuilder sb)
        {
            // Marks the entries that existed before this call. For example, with 20 entries
            // already present, 30 board posts and firstIndex 20, ten entries are added and the
            // render loop skips the first 20.
            var firstRowCount = postsHtml.Count;
            var sbPosts = new System.Text.StringBuilder();
            if (DiscussionBoard != null)
            {
                if (DiscussionBoard.Posts != null)
                {
                    // A firstIndex at or past the end of Posts yields nothing, so nothing is added
                    // or rendered.
                    foreach (var post in DiscussionBoard.Posts.Skip(firstIndex))
                    {
                        // A new GUID is generated on every build, so ids from a previous render
                        // never match entries in a rebuilt postsHtml.
                        var pHtml = new DiscussionBoardPostHtml
                        {
                            ElementID = Guid.NewGuid().ToString(),
                            Username = post.CreatedByUsername,
                            UserID = post.CreatedBy,
                            EmployeeID = post.EmployeeID,
                            Date = post.CreatedDate.ToShortDateString(),
                            PostType = post.Type,
                            Content = post.Content,
                            Survey = post.Survey,
                            DiscussionBoardID = DiscussionBoard.DiscussionBoardID,
                            PostID = post.DiscussionBoardPostID,
                            LikeCount = post.LikeCount,
                            InterestingCount = post.InterestingCount,
                            CelebrateCount = post.CelebrateCount,
                            MyInteractionType = post.MyInteractionType,
                            Replies = new List<DiscussionBoardPostHtml>(),
                            IsPinned = post.IsPinned,
                            ChangeDate = post.ChangedDate,
                            Available = post.Available,
                            StreamURL = post.StreamURL,
                            ThumbnailURL = post.ThumbnailURL
                        };

                        // Reply entries carry no post type, survey, pin or video data. Their
                        // PostID holds the reply ID, which the reply interaction, delete and
                        // report calls send to the server.
                        if (post.Replies != null)
                            foreach (var reply in post.Replies)
                                pHtml.Replies.Add(new DiscussionBoardPostHtml
                                {
                                    ElementID = Guid.NewGuid().ToString(),
                                    Username = reply.CreatedByUsername,
                                    UserID = reply.CreatedBy,
                                    EmployeeID = reply.EmployeeID,
                                    Date = reply.CreatedDate.ToShortDateString(),
                                    Content = reply.Content,
                                    DiscussionBoardID = DiscussionBoard.DiscussionBoardID,
                                    PostID = reply.DiscussionBoardReplyID,
                                    LikeCount = reply.LikeCount,
                                    InterestingCount = reply.InterestingCount,
                                    CelebrateCount = reply.CelebrateCount,
                                    MyInteractionType = reply.MyInteractionType
                                });

                        postsHtml.Add(pHtml);
                    }

                    foreach (var post in postsHtml.Skip(firstRowCount))
                    {
                        // The suffixes used below (_post, _edit, _postContent, _like, _likeCount,
                        // _interesting, _celebrate, _pinPost, _newReplyWrapper, _newReply,
                        // _viewAllReplies, _separator) are rebuilt verbatim by RenderReactions,
                        // RemovePost, PostNewReply and AnswerSurvey. Renaming one requires
                        // changing all of them.
                        sbPosts.Append("<div id=\"" + post.ElementID + "_post\" class=\"post\">");
                        sbPosts.Append("<div class=\"postHeader\">");
                        // The username passes through HtmlEncode before insertion.
                        sbPosts.Append("<label class=\"username\">" + System.Net.WebUtility.HtmlEncode(post.Username) + "</label>");
                        sbPosts.Append("<label class=\"date\">" + post.Date + "</label>");

                        // With version 4 or later, one options icon opens the choices through
                        // displayPostOptions. Older versions get separate edit and delete icons,
                        // added further down in the footer.
                        if (App.Singleton.Version >= 4)
                        {
                            sbPosts.Append("<div class=\"editDeleteWrapper\">");

                            sbPosts.Append("<img id=\"" + post.ElementID + "_edit" + "\" src=\"" +
                                           Path.Combine(fileHelper.GetBundlePath(),
                                               theme == OSAppTheme.Dark ? "dark_More.svg" : "More.svg") +
                                           "\" onclick=\"javascript: displayPostOptions('" + post.ElementID +
                                           "');\" />");

                            sbPosts.Append("</div>");
                        }

                        sbPosts.Append("</div>"); //post header

                        sbPosts.Append("<div class=\"postContainer\">");
                        // The icon is chosen by post type and theme in GetPostTypeImage.
                        sbPosts.Append("<img class=\"postImage\" alt=\"post\" src=\"" + GetPostTypeImage(post.PostType) +
                                       "\" />");
                        sbPosts.Append("<div id=\"" + post.ElementID + "_postContent" + "\" class=\"postContent\">");
                        // Placeholders are replaced with the session key, the employee ID and the
                        // culture, and the relative image-service path gets the app URL in front.
                        // The result is written back into the entry, so later edits start from the
                        // substituted content.
                        post.Content = post.Content.Replace("services/image.aspx",
                                App.Singleton.URL + "services/image.aspx")
                            .Replace("{sessionkey}", App.Singleton.Employee.Session.SessionKey).Replace("{userid}",
                                App.Singleton.Employee.EmployeeID.ToString())
                            .Replace("{culture}", App.Singleton.Culture);
                        // Image extraction and the image edit handlers exist only when a SaveFile
                        // callback has been supplied.
                        if (SaveFile != null)
                        {
                            // Removes a space after the comma so the regex sees base64, followed
                            // directly by the data.
                            post.Content = post.Content.Replace("base64, ", "base64,");

                            // Lazily matches from data:image/ up to, but not including, the next
                            // double or single quote. That is the whole data URI as it sits in an
                            // attribute value.
                            var regex = new System.Text.RegularExpressions.Regex(
                                @"data:image\/(.*?);base64,(.*?)(?=\""|')",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            var matches = regex.Matches(post.Content);
                            for (var i = 0; i < matches.Count; i++)
                            {
                                // data:image/ is 11 characters long. For
                                // data:image/png;base64,AAAA the first ';' is at index 14, so
                                // Substring(11, 3) gives png.
                                var extension = matches[i].Value.Substring(11, matches[i].Value.IndexOf(';') - 11);
                                // The factory decodes everything after the first comma, which is
                                // the base64 payload.
                                var path = SaveFile(
                                    () => new MemoryStream(Convert.FromBase64String(matches[i].Value.Split(',')[1])),
                                    extension);

                                // The data URI in the content is replaced by the saved file's
                                // path, so the stored content now points at that file.
                                post.Content = post.Content.Replace(matches[i].Value, path);
                                // Every "img " in the whole content gets this post's _postImage id
                                // and an editImage handler carrying the post's element ID. The
                                // handler therefore identifies the post, not a particular image.
                                post.Content = post.Content.Replace("img ",
                                    "img id=\"" + post.ElementID + "_postImage\" onclick=\"javascript: editImage('" +
                                    post.ElementID + "');\" ");
                                // After the loop this holds the path of the last image saved. That
                                // is the file EditImage opens.
                                post.FilePath = path;
                            }

                            // Finds images served by the server. After the URL prefixing, each
                            // match starts at services/image.aspx and runs to the next double
                            // quote. FilePath takes that relative form, and EditImage recognises
                            // it by its prefix and fetches it through ServiceManager.
                            regex = new System.Text.RegularExpressions.Regex(@"services/image.aspx(.*?)(?=\"")",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            matches = regex.Matches(post.Content);
                            for (var i = 0; i < matches.Count; i++)
                            {
                                post.Content = post.Content.Replace("img ",
                                    "img id=\"" + post.ElementID + "_postImage\" onclick=\"javascript: editImage('" +
                                    post.ElementID + "');\" ");
                                post.FilePath = matches[i].Value;
                            }
                        }

                        sbPosts.Append(post.Content);
                        // Video state has three cases. Null adds nothing. True adds a thumbnail
                        // with a centred play icon that calls videoClicked. False adds a spinner
                        // and a fixed English notice that the video is still processing.
                        if (post.Available.HasValue)
                            if (post.Available.Value)
                            {
                                sbPosts.Append(
                                    "<div class=\"videoWrapper\" onclick=\"javascript: videoClicked('" +
                                    post.ElementID + "');\">");
                                sbPosts.Append("<img class=\"videoThumbnail\" src=\"" + System.Net.WebUtility.HtmlEncode(post.ThumbnailURL) +
                                               "\" alt=\"Video Thumbnail\" class=\"\" />");
                                sbPosts.Append("<img class=\"videoPlayButton\" src=\"" +
                                               Path.Combine(fileHelper.GetBundlePath(), "playIcon.png") +
                                               "\" alt=\"Play button\" />");
                                sbPosts.Append("</div>");
                            }
                            else
                            {
                                sbPosts.Append("<div class=\"videoProcessing\">");
                                sbPosts.Append("<div class=\"busyIndicator\"></div>");
                                sbPosts.Append(
                                    "<span>Your video is currently being processed. It will be automatically posted once finished.</span>");
                                sbPosts.Append("</div>");
                            }

                        // Survey markup goes inside the content div. AnswerSurvey later appends a
                        // rebuilt survey to the same .postContent.
                        if (post.PostType == PostType.Survey) sbPosts.Append(BuildSurvey(post));

                        // Closes the content div. The next line closes postContainer.
                        sbPosts.Append(" </div>");

                        sbPosts.Append("</div>");
                        // The footer holds like, interesting, celebrate and reply buttons. Icons
                        // start unfilled and count labels start empty until RenderReactions fills
                        // them.
                        sbPosts.Append("<div class=\"postFooter\">");
                        sbPosts.Append("<div class=\"reactionWrapper\" onclick=\"javascript: likePost('" +
                                       post.ElementID + "');\">");
                        sbPosts.Append("<img src=\"" +
                                       Path.Combine(fileHelper.GetBundlePath(),
                                           theme == OSAppTheme.Dark ? "dark_like.svg" : "like.svg") + "\" id=\"" +
                                       post.ElementID + "_like\" />");
                        sbPosts.Append("<label id=\"" + post.ElementID + "_likeCount" + "\" class=\"reactionCount\">" +
                                       "" + "</label>");
                        sbPosts.Append("</div>");
                        sbPosts.Append("<div class=\"reactionWrapper\" onclick=\"javascript: interestingPost('" +
                                       post.ElementID + "');\">");
                        sbPosts.Append("<img src=\"" +
                                       Path.Combine(fileHelper.GetBundlePath(),
                                           theme == OSAppTheme.Dark ? "dark_interesting.svg" : "interesting.svg") +
                                       "\" id=\"" + post.ElementID + "_interesting\" />");
                        sbPosts.Append("<label id=\"" + post.ElementID + "_interestingCount" + "\" class=\"reactionCount\">" +
                                       "" + "</label>");
                        sbPosts.Append("</div>");
                        sbPosts.Append("<div class=\"reactionWrapper\" onclick=\"javascript: celebratePost('" +
                                       post.ElementID + "');\">");
                        sbPosts.Append("<img src=\"" +
                                       Path.Combine(fileHelper.GetBundlePath(),
                                           theme == OSAppTheme.Dark ? "dark_applause.svg" : "applause.svg") +
                                       "\" id=\"" + post.ElementID + "_celebrate\" />");
                        sbPosts.Append("<label id=\"" + post.ElementID + "_celebrateCount" +
                                       "\" class=\"reactionCount\">" + "" +
                                       "</label>");
                        sbPosts.Append("</div>");
                        sbPosts.Append("<div class=\"reactionWrapper\" onclick=\"javascript: replyPost('" +
                                       post.ElementID + "');\">");
                        sbPosts.Append("<img src=\"" +
                                       Path.Combine(fileHelper.GetBundlePath(),
                                           theme == OSAppTheme.Dark ? "dark_reply.svg" : "reply.svg") + "\" id=\"" +
                                       post.ElementID + "_reply\" />");
                        sbPosts.Append("<label id=\"" + post.ElementID + "_replyCount" + "\" class=\"reactionCount\">" +
                                       "" + "</label>");
                        sbPosts.Append("</div>");

                        // The interactions link appears only with version 4 or later and when the
                        // counts at render time add up to more than zero.
                        if (App.Singleton.Version >= 4 && post.LikeCount + post.InterestingCount + post.CelebrateCount >
                            0)
                            sbPosts.Append("<div onclick=\"javascript: displayUsersInteractPost('" +
                                           post.ElementID + "');\">" +
                                           LanguageStrings.DiscussionBoards_ViewInteractions + "</div>");

                        // The pin icon is always emitted. RenderReactions shows or hides it
                        // according to IsPinned.
                        sbPosts.Append("<div class=\"reactionWrapper\">");
                        sbPosts.Append("<img src=\"" +
                                       Path.Combine(fileHelper.GetBundlePath(),
                                           theme == OSAppTheme.Dark ? "dark_pinFilled.svg" : "pinFilled.svg") + "\" id=\"" +
                                       post.ElementID + "_pinPost\" />");
                        sbPosts.Append("</div>");

                        // Older versions only. An edit icon appears for the user's own non-survey
                        // posts, and a delete icon for any post the user owns.
                        if (App.Singleton.Version < 4)
                        {
                            sbPosts.Append("<div class=\"editDeleteWrapper\">");
                            if (post.PostType != PostType.Survey && post.EmployeeID == App.Singleton.Employee.EmployeeID)
                                sbPosts.Append("<img id=\"" + post.ElementID + "_edit" + "\" src=\"" +
                                               Path.Combine(fileHelper.GetBundlePath(),
                                                   theme == OSAppTheme.Dark ? "dark_edit_black.svg" : "edit_black.svg") +
                                               "\" onclick=\"javascript: editPost('" + post.ElementID +
                                               "');\" />");
                            if (post.EmployeeID == App.Singleton.Employee.EmployeeID)
                                sbPosts.Append("<img id=\"" + post.ElementID + "_delete" + "\" src=\"" +
                                               Path.Combine(fileHelper.GetBundlePath(),
                                                   theme == OSAppTheme.Dark ? "dark_delete.svg" : "delete.svg") +
                                               "\" onclick=\"javascript: deletePost('" + post.ElementID +
                                               "');\" />");
                            sbPosts.Append("</div>");
                        }

                        // Closes the footer and the .post div.
                        sbPosts.Append("</div>");
                        sbPosts.Append("</div>");

                        // A hidden reply box sits under each post. ReplyPost and ShowAddReply
                        // reveal it, and PostNewReply inserts a new reply directly after it, then
                        // hides and clears it.
                        sbPosts.Append("<div id=\"" + post.ElementID +
                                       "_newReplyWrapper\" class=\"newReplyWrapper\" style=\"display: none;\">");
                        sbPosts.Append("<div class=\"newReplyContainer\">");
                        sbPosts.Append("<input id=\"" + post.ElementID + "_newReply" +
                                       "\" class=\"newReplyInput\" placeholder=\"Reply to a message\" />");
                        sbPosts.Append("<span id=\"" + post.ElementID +
                                       "_newReplyButton\" class=\"postReplyButton\" onclick=\"postNewReply('" +
                                       post.ElementID + "');\">Post</span>");
                        sbPosts.Append("</div>");
                        sbPosts.Append("</div>");
                        if (post.Replies != null)
                        {
                            for (var i = 0; i < post.Replies.Count; i++)
                            {
                                // In the board view only the first two replies are rendered,
                                // followed by a view-all label. For example, 5 replies render
                                // indexes 0 and 1 plus the label. Exactly 2 replies render both
                                // with no label, which matches RemovePost's Count > 2 check.
                                if (!IsViewAllReplies && i == 2)
                                {
                                    sbPosts.Append("<label id=\"" + post.ElementID +
                                                   "_viewAllReplies\" class=\"viewAllReplies\" onclick=\"javascript: viewAllReplies('" +
                                                   post.ElementID + "');\">" + LanguageStrings.AtAGlance_ViewAll +
                                                   "</label>");
                                    break;
                                }

                                sbPosts.Append(BuildReply(post.Replies[i]));
                            }
                        }

                        // The separator closes each post's group. RemovePost deletes it by its
                        // _separator id.
                        sbPosts.Append("<div id=\"" + post.ElementID + "_separator\" class=\"separator\"></div>");
                    }
                }
            }

            // The out parameter always receives a builder, even when no post was rendered.
            sb = sbPosts;
        }

        /// <summary>
        /// Renders one reply. Attributes use single quotes, and onclick arguments use &amp;quot;,
        /// because PostNewReply embeds the returned markup in a double-quoted JavaScript string.
        /// </summary>
        private string BuildReply(DiscussionBoardPostHtml reply)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("<div id='" + reply.ElementID + "_reply' class='reply'>");
            sb.Append("<div class='postHeader'>");
            sb.Append("<label class='username'>" + System.Net.WebUtility.HtmlEncode(reply.Username) + "</label>");
            sb.Append("<label class='date'>" + reply.Date + "</label>");

            // The version split mirrors BuildPosts. Version 4 or later gets an options icon
            // calling displayReplyOptions.
            if (App.Singleton.Version >= 4)
            {
                sb.Append("<div class='editDeleteWrapper'>");

                sb.Append("<img id='" + reply.ElementID + "_edit" + "' src='" +
                          Path.Combine(fileHelper.GetBundlePath(),
                              theme == OSAppTheme.Dark ? "dark_More.svg" : "More.svg") +
                          "' onclick='javascript: displayReplyOptions(&quot;" + reply.ElementID + "&quot;);' />");

                sb.Append("</div>");
            }

            sb.Append("</div>"); //post header
            sb.Append("<div class='postContainer'>");
            sb.Append("<div id='" + reply.ElementID + "_replyContent' class='postContent'>");
            // Same placeholder substitution as for posts, written back into the reply entry.
            reply.Content = reply.Content.Replace("services/image.aspx",
                    App.Singleton.URL + "services/image.aspx")
                .Replace("{sessionkey}", App.Singleton.Employee.Session.SessionKey)
                .Replace("{userid}", App.Singleton.Employee.EmployeeID.ToString())
                .Replace("{culture}", App.Singleton.Culture);
            // Same image extraction as for posts, except that images call editReplyImage with the
            // reply's element ID.
            if (SaveFile != null)
            {
                reply.Content = reply.Content.Replace("base64, ", "base64,");

                var regex = new System.Text.RegularExpressions.Regex(@"data:image\/(.*?);base64,(.*?)(?=\""|')",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var matches = regex.Matches(reply.Content);
                for (var i = 0; i < matches.Count; i++)
                {
                    var extension = matches[i].Value.Substring(11, matches[i].Value.IndexOf(';') - 11);
                    var path = SaveFile(
                        () => new MemoryStream(Convert.FromBase64String(matches[i].Value.Split(',')[1])),
                        extension);

                    reply.Content = reply.Content.Replace(matches[i].Value, path);
                    reply.Content = reply.Content.Replace("img ", "img id=\"" + reply.ElementID +
                                                                   "_postImage\" onclick=\"javascript: editReplyImage('" +
                                                                   reply.ElementID + "');\"");
                    reply.FilePath = path;
                }

                regex = new System.Text.RegularExpressions.Regex(@"services/image.aspx(.*?)(?=\"")",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                matches = regex.Matches(reply.Content);
                for (var i = 0; i < matches.Count; i++)
                {
                    reply.Content = reply.Content.Replace("img ", "img id=\"" + reply.ElementID +
                                                                   "_postImage\" onclick=\"javascript: editReplyImage('" +
                                                                   reply.ElementID + "');\"");
                    reply.FilePath = matches[i].Value;
                }
            }

            sb.Append(reply.Content);
            sb.Append("</div>");
            sb.Append("</div>");

            // The reply footer has three reaction buttons, with no reply button and no pin icon.
            sb.Append("<div class='postFooter'>");
            sb.Append("<div class='reactionWrapper' onclick='javascript: likeReply(&quot;" + reply.ElementID +
                      "&quot;);'>");
            sb.Append("<img src='" + Path.Combine(fileHelper.GetBundlePath(),
                          theme == OSAppTheme.Dark ? "dark_like.svg" : "like.svg") + "' id='" + reply.ElementID +
                      "_like' />");
            sb.Append("<label id='" + reply.ElementID + "_likeCount" + "' class='reactionCount'>" + "" +
                      "</label>");
            sb.Append("</div>");
            sb.Append("<div class='reactionWrapper' onclick='javascript: interestingReply(&quot;" + reply.ElementID +
                      "&quot;);'>");
            sb.Append("<img src='" + Path.Combine(fileHelper.GetBundlePath(),
                          theme == OSAppTheme.Dark ? "dark_interesting.svg" : "interesting.svg") + "' id='" +
                      reply.ElementID + "_interesting' />");
            sb.Append("<label id='" + reply.ElementID + "_interestingCount" + "' class='reactionCount'>" + "" +
                      "</label>");
            sb.Append("</div>");
            sb.Append("<div class='reactionWrapper' onclick='javascript: celebrateReply(&quot;" + reply.ElementID +
                      "&quot;);'>");
            sb.Append("<img src='" + Path.Combine(fileHelper.GetBundlePath(),
                          theme == OSAppTheme.Dark ? "dark_applause.svg" : "applause.svg") + "' id='" +
                      reply.ElementID + "_celebrate' />");
            sb.Append("<label id='" + reply.ElementID + "_celebrateCount" + "' class='reactionCount'>" + "" +
                      "</label>");
            sb.Append("</div>");
            // The interactions link is shown with version 4 or later when the counts at render
            // time are above zero.
            if (App.Singleton.Version >= 4 && reply.LikeCount + reply.InterestingCount + reply.CelebrateCount > 0)
                sb.Append("<div onclick=\"javascript: displayUsersInteractReply('" + reply.ElementID +
                          "');\">" + LanguageStrings.DiscussionBoards_ViewInteractions + "</div>");

            // Older versions only. Edit and delete icons appear together for replies the user
            // owns.
            if (App.Singleton.Version < 4)
            {
                sb.Append("<div class='editDeleteWrapper'>");
                if (reply.EmployeeID == App.Singleton.Employee.EmployeeID)
                {
                    sb.Append("<img id='" + reply.ElementID + "_edit" + "' src='" +
                              Path.Combine(fileHelper.GetBundlePath(),
                                  theme == OSAppTheme.Dark ? "dark_edit_black.svg" : "edit_black.svg") +
                              "' onclick='javascript: editReply(&quot;" + reply.ElementID + "&quot;);' />");
                    sb.Append("<img id='" + reply.ElementID + "_delete" + "' src='" +
                              Path.Combine(fileHelper.GetBundlePath(),
                                  theme == OSAppTheme.Dark ? "dark_delete.svg" : "delete.svg") +
                              "' onclick='javascript: deleteReply(&quot;" + reply.ElementID + "&quot;);' />");
                }

                sb.Append("</div>");
            }

            sb.Append("</div>");
            sb.Append("</div>");


            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string unless the entry is a survey post with survey data. An answered
        /// survey renders one result bar per answer. An unanswered one renders radio buttons and an
        /// answer button. It is public, and AnswerSurvey reuses it to redraw a survey after a vote.
        /// </summary>
        public string BuildSurvey(DiscussionBoardPostHtml post)
        {
            if (post != null && post.PostType == PostType.Survey && post.Survey != null)
            {
                var sbSurvey = new System.Text.StringBuilder();
                sbSurvey.Append("<div id=\"" + post.ElementID + "_surveyWrapper" + "\" class=\"surveyWrapper\">");

                if (post.Survey.DidIAnswer)
                {
                    foreach (var answer in post.Survey.Answers)
                    {
                        sbSurvey.Append("<div class=\"surveyResult\">");
                        // Bar width is the answer's share of all votes times 200 px, and the label
                        // shows that share times 100, rounded. For example, 3 of 12 votes gives a
                        // 50 px bar and 25%.
                        sbSurvey.Append("<div class=\"answerResult\" style=\"min-width: " +
                                        (answer.TotalVotes / (post.Survey.TotalVotes * 1f) * 200f) +
                                        "px;\"></div>");
                        sbSurvey.Append("<label class=\"resultPercent\">" +
                                        Math.Round(answer.TotalVotes / (post.Survey.TotalVotes * 1f) * 100f, 0) +
                                        "%</label>");
                        // Answer text passes through HtmlEncode.
                        sbSurvey.Append("<label class=\"resultAnswer\">" + System.Net.WebUtility.HtmlEncode(answer.Answer) + "</label>");
                        sbSurvey.Append("</div>");
                    }
                }
                else
                {
                    foreach (var answer in post.Survey.Answers)
                    {
                        sbSurvey.Append("<div class=\"surveyAnswer\">");
                        // Radio ids join the element ID and the answer ID. They share one name per
                        // post so only one can be chosen, and each value carries the answer ID.
                        sbSurvey.Append("<input type=\"radio\" id=\"" + post.ElementID + "_" +
                                        answer.DiscussionBoardPostSurveyAnswerID +
                                        "\" name=\"" + post.ElementID + "_surveyAnswer\" value=\"" +
                                        answer.DiscussionBoardPostSurveyAnswerID + "\" />");
                        sbSurvey.Append("<label for=\"" + post.ElementID + "_" +
                                        answer.DiscussionBoardPostSurveyAnswerID + "\">" + System.Net.WebUtility.HtmlEncode(answer.Answer) + "</label>");
                        sbSurvey.Append("</div>");
                    }

                    // The button hands the post's element ID to answerSurvey, and the _saveAnswer
                    // id lets AnswerSurvey detach its handlers afterwards.
                    sbSurvey.Append("<input type=\"button\" class=\"surveyAnswerButton\" id=\"" + post.ElementID +
                                    "_saveAnswer\" value=\"" + LanguageStrings.DiscussionBoards_Answer +
                                    "\" onclick=\"javascript: answerSurvey('" + post.ElementID + "');\" />");
                }

                sbSurvey.Append("</div>");

                return sbSurvey.ToString();
            }

            return "";
        }

        /// <summary>
        /// Builds a jQuery script for one entry. Each reaction icon is set to its filled file when
        /// MyInteractionType matches it (0 like, 1 interesting, 2 celebrate). The pin icon is shown
        /// or hidden. The counts are written into their labels. It returns an empty string for null
        /// and only has an effect once the entry's markup is in the DOM.
        /// </summary>
        private string RenderReactions(DiscussionBoardPostHtml post)
        {
            if (post != null)
            {
                var likeElementID = post.ElementID + "_like";
                var interestingElementID = post.ElementID + "_interesting";
                var celebrateElementID = post.ElementID + "_celebrate";
                var likeCountElementID = post.ElementID + "_likeCount";
                var interestingCountElementID = post.ElementID + "_interestingCount";
                var celebrateCountElementID = post.ElementID + "_celebrateCount";
                var pinnedElementId = post.ElementID + "_pinPost";

                var sb = new System.Text.StringBuilder();
                sb.Append("$(\"#" + likeElementID + "\").attr(\"src\", \"" + Path.Combine(fileHelper.GetBundlePath(),
                              post.MyInteractionType == 0
                                  ? theme == OSAppTheme.Dark ? "dark_likeFilled.svg" : "likeFilled.svg"
                                  : theme == OSAppTheme.Dark ? "dark_like.svg" : "like.svg") + "\");");
                sb.Append("$(\"#" + interestingElementID + "\").attr(\"src\", \"" +
                          Path.Combine(fileHelper.GetBundlePath(),
                              post.MyInteractionType == 1
                                  ? theme == OSAppTheme.Dark ? "dark_interestingFilled.svg" : "interestingFilled.svg"
                                  : theme == OSAppTheme.Dark ? "dark_interesting.svg" : "interesting.svg") + "\");");
                sb.Append("$(\"#" + celebrateElementID + "\").attr(\"src\", \"" +
                          Path.Combine(fileHelper.GetBundlePath(),
                              post.MyInteractionType == 2
                                  ? theme == OSAppTheme.Dark ? "dark_applauseFilled.svg" : "applauseFilled.svg"
                                  : theme == OSAppTheme.Dark ? "dark_applause.svg" : "applause.svg") + "\");");
                // Reply markup has no _pinPost element, so for replies this selector matches
                // nothing.
                if (post.IsPinned)
                    sb.Append("$(\"#" + pinnedElementId + "\").show();");
                else
                    sb.Append("$(\"#" + pinnedElementId + "\").hide();");

                // A count of zero or less is written as an empty label, so only positive counts
                // are shown.
                sb.Append("$(\"#" + likeCountElementID + "\").html(\"" +
                          (post.LikeCount > 0 ? post.LikeCount.ToString() : "") + "\");");
                sb.Append("$(\"#" + interestingCountElementID + "\").html(\"" +
                          (post.InterestingCount > 0 ? post.InterestingCount.ToString() : "") + "\");");
                sb.Append("$(\"#" + celebrateCountElementID + "\").html(\"" +
                          (post.CelebrateCount > 0 ? post.CelebrateCount.ToString() : "") + "\");");
                return sb.ToString();
            }

            return "";
        }

        /// <summary>
        /// Opens the post's recorded image in ImageEditorPage. On save, the edited image becomes a
        /// new reply on the post, and the original post is left unchanged.
        /// </summary>
        public async void EditImage(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                Func<Stream> func;
                // A server-relative path is fetched through ServiceManager. Any other path is
                // opened as a local file through IFileHelper.
                if (post.FilePath.StartsWith("services/image.aspx"))
                {
                    // The bytes are fetched once. The factory wraps them in a new MemoryStream
                    // each time it is invoked.
                    var bytes = await ServiceManager.GetAsync(post.FilePath);
                    func = () => new MemoryStream(bytes);
                }
                else
                {
                    func = DependencyService.Get<IFileHelper>()?.GetFile(post.FilePath);
                }

                // ImageStream is a factory, so the editor opens the image itself.
                var p = new ImageEditorPage
                {
                    ImageStream = func,
                    SaveClicked = async stream =>
                    {
                        HelperMethods.ShowBusyIndicator();
                        var sb = new System.Text.StringBuilder();
                        using (var ms = new MemoryStream())
                        {
                            // The editor's stream is copied to memory and then disposed. The
                            // result is embedded as a base64 PNG img tag 300 wide.
                            using (stream)
                            {
                                await stream.CopyToAsync(ms);
                                sb.Append("<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) +
                                          "\" width=\"300\" />");
                            }
                        }

                        // Reply ID -1 is the same value PostNewReply uses when it creates a reply,
                        // so this adds a reply to the post.
                        await DiscussionBoardManagerProxy.SaveDiscussionBoardReply(App.Singleton.Employee.Session, -1,
                            post.PostID, sb.ToString(), null, null, App.Singleton.Employee.EmployeeID);
                        // A full board refresh makes the new reply appear. Then the editor modal
                        // is closed.
                        App.Singleton.DiscussionBoardPage.Refresh();
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                        HelperMethods.HideBusyIndicator();
                    }
                };

                await Application.Current.MainPage.Navigation.PushModalAsync(p);
            }
        }

        /// <summary>
        /// Finds the reply by element ID and records its parent post ID and image path. As with
        /// posts, the edited image is saved as a new reply on the parent post.
        /// </summary>
        public async void EditReplyImage(string elementID)
        {
            var postID = 0;
            string filePath = null;
            // Replies is not null-checked here. Every post in postsHtml gets a list from
            // BuildPosts.
            foreach (var posts in postsHtml)
            {
                DiscussionBoardPostHtml reply1 = null;
                foreach (var reply in posts.Replies)
                    if (reply.ElementID == elementID)
                    {
                        reply1 = reply;
                        postID = posts.PostID;
                        filePath = reply.FilePath;
                        break;
                    }

                if (reply1 != null) break;
            }

            // A post ID of 0 is treated as not found, so nothing opens.
            if (postID != 0 && filePath != null)
            {
                Func<Stream> func;
                if (filePath.StartsWith("services/image.aspx"))
                {
                    var bytes = await ServiceManager.GetAsync(filePath);
                    func = () => new MemoryStream(bytes);
                }
                else
                {
                    func = DependencyService.Get<IFileHelper>()?.GetFile(filePath);
                }

                var p = new ImageEditorPage
                {
                    ImageStream = func,
                    SaveClicked = async stream =>
                    {
                        HelperMethods.ShowBusyIndicator();
                        var sb = new System.Text.StringBuilder();
                        using (var ms = new MemoryStream())
                        {
                            using (stream)
                            {
                                await stream.CopyToAsync(ms);
                                sb.Append("<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) +
                                          "\" width=\"300\" />");
                            }
                        }

                        await DiscussionBoardManagerProxy.SaveDiscussionBoardReply(App.Singleton.Employee.Session, -1,
                            postID, sb.ToString(), null, null, App.Singleton.Employee.EmployeeID);
                        App.Singleton.DiscussionBoardPage.Refresh();
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                        HelperMethods.HideBusyIndicator();
                    }
                };

                await Application.Current.MainPage.Navigation.PushModalAsync(p);
            }
        }

        /// <summary>
        /// Chooses the icon for a post type in the current theme. Any type other than celebration,
        /// feedback or survey gets the message icon.
        /// </summary>
        private string GetPostTypeImage(PostType type)
        {
            string path;
            switch (type)
            {
                case PostType.Celebration:
                    path = Path.Combine(fileHelper.GetBundlePath(),
                        theme == OSAppTheme.Dark ? "dark_celebrateBlack.svg" : "celebrateBlack.svg");
                    break;
                case PostType.Feedback:
                    path = Path.Combine(fileHelper.GetBundlePath(),
                        theme == OSAppTheme.Dark ? "dark_feedback_icon.svg" : "feedback_icon.svg");
                    break;
                case PostType.Survey:
                    path = Path.Combine(fileHelper.GetBundlePath(),
                        theme == OSAppTheme.Dark ? "dark_surveyBlack.svg" : "surveyBlack.svg");
                    break;
                default:
                    path = Path.Combine(fileHelper.GetBundlePath(),
                        theme == OSAppTheme.Dark ? "dark_messageBlack.svg" : "messageBlack.svg");
                    break;
            }

            return path;
        }

        /// <summary>
        /// Deletes the post's DOM nodes in this order: separator, view-all label, each reply, reply
        /// box, then the post div. It is used after the server delete succeeds.
        /// </summary>
        private async Task RemovePost(DiscussionBoardPostHtml post)
        {
            var separator = post.ElementID + "_separator";
            var viewAllReplies = post.ElementID + "_viewAllReplies";
            var newReplyWrapper = post.ElementID + "_newReplyWrapper";
            var postDiv = post.ElementID + "_post";

            await EvaluateJavaScriptAsync("$(\"#" + separator + "\").remove();");
            if (post.Replies != null)
            {
                // The view-all label exists only when a post had more than two replies in the
                // board view.
                if (post.Replies.Count > 2) await EvaluateJavaScriptAsync("$(\"#" + viewAllReplies + "\").remove();");
                foreach (var reply in post.Replies) await RemoveReply(reply);
            }

            await EvaluateJavaScriptAsync("$(\"#" + newReplyWrapper + "\").remove();");
            await EvaluateJavaScriptAsync("$(\"#" + postDiv + "\").remove();");
        }

        private async Task RemoveReply(DiscussionBoardPostHtml reply)
        {
            var replyDiv = reply.ElementID + "_reply";
            await EvaluateJavaScriptAsync("$(\"#" + replyDiv + "\").remove();");
        }

        /// <summary>
        /// Undoes the user's current reaction on one entry. The matching count drops by one and the
        /// type is cleared. A null-type interaction is always sent to the server. The previous type
        /// is returned so callers can tell a toggle-off from a switch. Example: a liked post with 5
        /// likes ends with 4, no type, and returns 0.
        /// </summary>
        private async Task<byte?> RemoveOldInteraction(DiscussionBoardPostHtml post, bool isPost)
        {
            byte? oldType = null;
            if (post.MyInteractionType.HasValue)
            {
                switch (post.MyInteractionType)
                {
                    case 0:
                        post.LikeCount--;
                        break;
                    case 1:
                        post.InterestingCount--;
                        break;
                    case 2:
                        post.CelebrateCount--;
                        break;
                }

                oldType = post.MyInteractionType;

                post.MyInteractionType = null;
            }

            // isPost picks the endpoint. For replies, PostID holds the reply ID.
            if (isPost)
                await SavePostInteraction(post.PostID);
            else
                await SaveReplyInteraction(post.PostID);

            return oldType;
        }

        /// <summary>
        /// A null type sends the interaction with no type, which RemoveOldInteraction relies on to
        /// clear the user's reaction.
        /// </summary>
        private async Task SavePostInteraction(int postID, byte? type = null)
        {
            await DiscussionBoardManagerProxy.SaveDiscussionBoardPostInteractions(App.Singleton.Employee.Session, postID,
                null, type, App.Singleton.Employee.EmployeeID);
        }

        private async Task SaveReplyInteraction(int replyID, byte? type = null)
        {
            await DiscussionBoardManagerProxy.SaveDiscussionBoardReplyInteractions(App.Singleton.Employee.Session,
                replyID, null, type, App.Singleton.Employee.EmployeeID);
        }

        private async Task<List<UserInteractionListItem>> GetDiscussionBoardUserListForPostInteractions(int postID)
        {
            return await DiscussionBoardManagerProxy.GetDiscussionBoardUserListForPostInteractions(
                App.Singleton.Employee.Session, postID);
        }

        private async Task<List<UserInteractionListItem>> GetDiscussionBoardUserListForReplyInteractions(int replyID)
        {
            return await DiscussionBoardManagerProxy.GetDiscussionBoardUserListForReplyInteractions(
                App.Singleton.Employee.Session, replyID);
        }

        /// <summary>
        /// Toggles the like. Any previous reaction is removed first. A like is added unless the
        /// previous reaction was already a like. Example: if the user had "interesting",
        /// InterestingCount drops, LikeCount rises, and two saves are sent.
        /// </summary>
        public async void LikePost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                var oldType = await RemoveOldInteraction(post, true);
                // oldType is byte?, and null != 0 is true, so a post with no reaction gets liked.
                // A post already liked is left cleared.
                if (oldType != 0)
                {
                    post.MyInteractionType = 0;
                    post.LikeCount++;
                    await SavePostInteraction(post.PostID, 0);
                }

                // The reaction script runs on the main thread after both server calls have
                // finished.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await EvaluateJavaScriptAsync(RenderReactions(post));
                });
            }
        }

        /// <summary>
        /// Same toggle as LikePost, for interaction type 1 and the interesting count.
        /// </summary>
        public async void InterestingPost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                var oldType = await RemoveOldInteraction(post, true);
                if (oldType != 1)
                {
                    post.MyInteractionType = 1;
                    post.InterestingCount++;
                    await SavePostInteraction(post.PostID, 1);
                }

                Device.BeginInvokeOnMainThread(async () => { await EvaluateJavaScriptAsync(RenderReactions(post)); });
            }
        }

        /// <summary>
        /// Same toggle as LikePost, for interaction type 2 and the celebrate count.
        /// </summary>
        public async void CelebratePost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                var oldType = await RemoveOldInteraction(post, true);
                if (oldType != 2)
                {
                    post.MyInteractionType = 2;
                    post.CelebrateCount++;
                    await SavePostInteraction(post.PostID, 2);
                }

                Device.BeginInvokeOnMainThread(async () => { await EvaluateJavaScriptAsync(RenderReactions(post)); });
            }
        }

        /// <summary>
        /// Reveals the reply box under the post whose element ID is given.
        /// </summary>
        public void ReplyPost(string elementID)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await EvaluateJavaScriptAsync("$(\"#" + elementID + "_newReplyWrapper\").show()");
            });
        }

        /// <summary>
        /// Saves the text in the reply box. With editingReply set, it updates that reply's content
        /// in place. Otherwise it creates a reply, adds a matching entry under the post, and
        /// inserts its markup. Any exception is shown to the user as an alert with the full
        /// exception text.
        /// </summary>
        public async void PostNewReply(string elementID, string reply)
        {
            try
            {
                var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
                if (post != null)
                {
                    DiscussionBoardPostHtml newReply = null;
                    if (editingReply != null)
                    {
                        // Passing the reply's own ID updates that existing reply.
                        await DiscussionBoardManagerProxy.SaveDiscussionBoardReply(App.Singleton.Employee.Session,
                            editingReply.PostID,
                            post.PostID, reply, null, null, App.Singleton.Employee.EmployeeID);
                    }
                    else
                    {
                        // -1 creates a reply. Its new ID is then taken as the highest reply ID
                        // among the post's replies fetched after the save.
                        await DiscussionBoardManagerProxy.SaveDiscussionBoardReply(App.Singleton.Employee.Session, -1,
                            post.PostID, reply, null, null, App.Singleton.Employee.EmployeeID);
                        // The local entry mirrors the new reply with zero counts and no reaction,
                        // so RenderReactions and the reply handlers work on it at once.
                        newReply = new DiscussionBoardPostHtml
                        {
                            ElementID = Guid.NewGuid().ToString(),
                            Username = App.Singleton.Employee.Name,
                            Date = DateTime.Now.ToShortDateString(),
                            Content = reply,
                            DiscussionBoardID = DiscussionBoard.DiscussionBoardID,
                            PostID = (await DiscussionBoardManagerProxy.GetDiscussionBoardReplies(App.Singleton.Employee.Session, null, post.PostID, App.Singleton.Employee.EmployeeID)).Max(x => x.DiscussionBoardReplyID),
                            LikeCount = 0,
                            InterestingCount = 0,
                            CelebrateCount = 0,
                            MyInteractionType = null
                        };
                        post.Replies.Add(newReply);
                    }


                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // editingReply is read inside the main-thread callback and cleared only
                        // after the DOM update.
                        if (editingReply != null)
                        {
                            // Only double quotes are escaped before the text goes into the jQuery
                            // html() string.
                            await EvaluateJavaScriptAsync("$(\"#" + editingReply.ElementID + "_replyContent" +
                                                          "\").html(\"" +
                                                          reply.Replace("\"", "\\\"") +
                                                          "\")");
                            editingReply = null;
                        }
                        else
                        {
                            // The new reply goes directly after the reply box, above the existing
                            // replies.
                            var buildedReply = BuildReply(newReply);
                            var replyHtml = "$(\"" + buildedReply +
                                            "\").insertAfter(\"#" + elementID + "_newReplyWrapper\")";
                            await EvaluateJavaScriptAsync(replyHtml);
                        }
                        

                        // Hides the box and empties the input whether a reply was created or
                        // edited.
                        await EvaluateJavaScriptAsync("$(\"#" + elementID + "_newReplyWrapper\").hide()");
                        await EvaluateJavaScriptAsync("$(\"#" + elementID + "_newReply\").val('')");
                    });
                }
            }
            catch (Exception e)
            {
                Device.BeginInvokeOnMainThread(() => { HelperMethods.DisplayAlert("", e.ToString()); });
            }
        }

        /// <summary>
        /// Asks for confirmation using the localised delete prompt formatted with the post noun. On
        /// yes it deletes the post on the server and then removes the post's nodes from the page.
        /// </summary>
        public void DeletePost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
                Device.BeginInvokeOnMainThread(() =>
                {
                    HelperMethods.Confirm("",
                        string.Format(LanguageStrings.Reporting_ConfirmDeleteReport,
                            LanguageStrings.DiscussionBoards_Post), LanguageStrings.All_Yes,
                        LanguageStrings.All_No, async answer =>
                        {
                            if (answer)
                            {
                                await DiscussionBoardManagerProxy.DeleteDiscussionBoardPost(
                                    App.Singleton.Employee.Session,
                                    post.PostID);
                                await RemovePost(post);
                            }
                        });
                });
        }

        /// <summary>
        /// Reports the post to the server and then tells the user it has been reported.
        /// </summary>
        public void ReportPost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DiscussionBoardManagerProxy.SaveDiscussionBoardPostReported(App.Singleton.Employee.Session,
                        post.PostID);
                    HelperMethods.DisplayAlert(LanguageStrings.DiscussionBoards_DiscussionBoards,
                        LanguageStrings.DiscussionBoards_PostBeenReported);
                });
        }

        /// <summary>
        /// Maps the element ID to the board model post through PostID and hands it to the board
        /// page's post editor on the main thread.
        /// </summary>
        public void EditPost(string elementID)
        {
            var htmlPost = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (htmlPost != null)
            {
                var post = DiscussionBoard.Posts.FirstOrDefault(x => x.DiscussionBoardPostID == htmlPost.PostID);
                if (post != null)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        App.Singleton.DiscussionBoardPage.EditMessagePost(post);
                    });
                }
            }
        }

        /// <summary>
        /// Offers choices by ownership. The user's own non-survey post offers edit and delete. The
        /// user's own survey offers delete only. Anyone else's post offers report.
        /// </summary>
        public void DisplayPostOptions(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                if (post.PostType != PostType.Survey && post.EmployeeID == App.Singleton.Employee.EmployeeID)
                    HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel, option =>
                        {
                            PostOptionSelected(option, elementID);
                        },
                        EDITPOST, DELETEPOST);
                else if (post.EmployeeID == App.Singleton.Employee.EmployeeID)
                    HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel, option =>
                        {
                            PostOptionSelected(option, elementID);
                        },
                        DELETEPOST);
                else
                    HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel, option =>
                        {
                            PostOptionSelected(option, elementID);
                        },
                        REPORTPOST);
            }
        }

        /// <summary>
        /// Dispatches on the exact label text. Any other value, such as a cancel, does nothing.
        /// </summary>
        public void PostOptionSelected(string option, string elementID)
        {
            if (option == EDITPOST)
                EditPost(elementID);
            else if (option == DELETEPOST)
                DeletePost(elementID);
            else if (option == REPORTPOST)
                ReportPost(elementID);
        }

        /// <summary>
        /// Applies edited content to both the display entry and the board model, then replaces the
        /// post's content div. Only double quotes are escaped for the script string.
        /// </summary>
        public async void SaveEditedPost(string elementID, string content)
        {
            var htmlPost = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (htmlPost != null)
            {
                var post = DiscussionBoard.Posts.FirstOrDefault(x => x.DiscussionBoardPostID == htmlPost.PostID);
                if (post != null)
                {
                    htmlPost.Content = content;
                    post.Content = content;
                    await EvaluateJavaScriptAsync("$(\"#" + elementID + "_postContent\").html(\"" +
                                                  content.Replace("\"", "\\\"") + "\");");
                }
            }
        }

        /// <summary>
        /// Finds the reply by scanning every post's replies, then applies the same toggle as
        /// LikePost through the reply endpoint.
        /// </summary>
        public async void LikeReply(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                // Stops scanning posts once the inner loop has found the reply.
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
            {
                var oldType = await RemoveOldInteraction(reply, false);
                if (oldType != 0)
                {
                    reply.MyInteractionType = 0;
                    reply.LikeCount++;
                    await SaveReplyInteraction(reply.PostID, 0);
                }

                Device.BeginInvokeOnMainThread(async () => { await EvaluateJavaScriptAsync(RenderReactions(reply)); });
            }
        }

        /// <summary>
        /// Reply version of the interesting toggle, for interaction type 1.
        /// </summary>
        public async void InterestingReply(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
            {
                var oldType = await RemoveOldInteraction(reply, false);
                if (oldType != 1)
                {
                    reply.MyInteractionType = 1;
                    reply.InterestingCount++;
                    await SaveReplyInteraction(reply.PostID, 1);
                }

                Device.BeginInvokeOnMainThread(async () => { await EvaluateJavaScriptAsync(RenderReactions(reply)); });
            }
        }

        /// <summary>
        /// Reply version of the celebrate toggle, for interaction type 2.
        /// </summary>
        public async void CelebrateReply(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
            {
                var oldType = await RemoveOldInteraction(reply, false);
                if (oldType != 2)
                {
                    reply.MyInteractionType = 2;
                    reply.CelebrateCount++;
                    await SaveReplyInteraction(reply.PostID, 2);
                }

                Device.BeginInvokeOnMainThread(async () => { await EvaluateJavaScriptAsync(RenderReactions(reply)); });
            }
        }

        /// <summary>
        /// Finds the reply and confirms with the delete prompt formatted with the reply noun. On
        /// yes it deletes the reply on the server using its reply ID, then removes its div.
        /// </summary>
        public void DeleteReply(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
                Device.BeginInvokeOnMainThread(() =>
                {
                    HelperMethods.Confirm("",
                        string.Format(LanguageStrings.Reporting_ConfirmDeleteReport,
                            LanguageStrings.DiscussionBoard_Reply), LanguageStrings.All_Yes,
                        LanguageStrings.All_No, async answer =>
                        {
                            if (answer)
                            {
                                await DiscussionBoardManagerProxy.DeleteDiscussionBoardReply(
                                    App.Singleton.Employee.Session,
                                    reply.PostID);
                                await RemoveReply(reply);
                            }
                        });
                });
        }

        /// <summary>
        /// Finds the reply and its parent post. If the content holds markup, the user is warned
        /// first that editing will drop formatting, because the reply box is a plain text input.
        /// Then the box is filled for editing.
        /// </summary>
        public void EditReply(string elementID)
        {
            DiscussionBoardPostHtml post = null;
            DiscussionBoardPostHtml reply = null;
            foreach (var p in postsHtml)
            {
                if (reply != null) break;
                if (p.Replies != null)
                    foreach (var r in p.Replies)
                        if (r.ElementID == elementID)
                        {
                            post = p;
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (HasHTML(reply.Content))
                        HelperMethods.Confirm("", LanguageStrings.DiscussionBoards_EditingWillRemoveFormatting,
                            LanguageStrings.All_OK,
                            LanguageStrings.All_Cancel, answer =>
                            {
                                if (answer)
                                {
                                    ShowAddReply(post, reply);
                                }
                            });
                    else
                        ShowAddReply(post, reply);
                });
        }

        /// <summary>
        /// Offers edit and delete for the user's own reply, and report for anyone else's. The reply
        /// entry is passed on so a report can use its ID.
        /// </summary>
        public void DisplayReplyOptions(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
            {
                if (reply.EmployeeID == App.Singleton.Employee.EmployeeID)
                    HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel, option =>
                        {
                            ReplyOptionSelected(option, elementID, reply);
                        },
                        EDITREPLY, DELETEREPLY);
                else
                    HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel, option =>
                        {
                            ReplyOptionSelected(option, elementID, reply);
                        },
                        REPORTREPLY);
            }
        }

        /// <summary>
        /// Dispatches on the label text. Edit and delete look the reply up again by element ID, and
        /// report sends the reply ID directly.
        /// </summary>
        public async void ReplyOptionSelected(string option, string elementID, DiscussionBoardPostHtml reply)
        {
            if (option == EDITREPLY)
            {
                EditReply(elementID);
            }
            else if (option == DELETEREPLY)
            {
                DeleteReply(elementID);
            }
            else if (option == REPORTREPLY)
            {
                await DiscussionBoardManagerProxy.SaveDiscussionBoardReplyReported(App.Singleton.Employee.Session,
                    reply.PostID);
                HelperMethods.DisplayAlert(LanguageStrings.DiscussionBoards_DiscussionBoards,
                    LanguageStrings.DiscussionBoards_ReplyBeenReported);
            }
        }

        /// <summary>
        /// Flips the pin flag locally, saves it, then refreshes the whole board page rather than
        /// toggling the icon.
        /// </summary>
        public async void PinPost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                post.IsPinned = !post.IsPinned;
                await DiscussionBoardManagerProxy.SaveDiscussionBoardPostPinned(App.Singleton.Employee.Session,
                    post.PostID, post.IsPinned);

                Device.BeginInvokeOnMainThread(() => { App.Singleton.DiscussionBoardPage.Refresh(); });
            }
        }

        /// <summary>
        /// Sets editingReply first so the next PostNewReply updates this reply. Then it fills the
        /// parent post's reply input, with double quotes escaped, and shows the box.
        /// </summary>
        private async void ShowAddReply(DiscussionBoardPostHtml post, DiscussionBoardPostHtml reply)
        {
            editingReply = reply;
            await EvaluateJavaScriptAsync("$(\"#" + post.ElementID + "_newReply\").val(\"" +
                                          reply.Content.Replace("\"", "\\\"") + "\")");
            await EvaluateJavaScriptAsync("$(\"#" + post.ElementID + "_newReplyWrapper\").show()");
        }

        /// <summary>
        /// Parses the text with HtmlAgilityPack. It is true when any node is not plain text.
        /// "hello" gives false and "&lt;b&gt;hi&lt;/b&gt;" gives true.
        /// </summary>
        private bool HasHTML(string text)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(text);
            return !HtmlIsJustText(doc.DocumentNode);
        }

        /// <summary>
        /// Empty text has no descendants, so All returns true and HasHTML reports no markup.
        /// </summary>
        private bool HtmlIsJustText(HtmlAgilityPack.HtmlNode doc)
        {
            return doc.Descendants().All(n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Text);
        }

        /// <summary>
        /// Opens ViewAllRepliesPage for the board model post behind the element ID. The busy
        /// indicator is hidden as soon as the push is scheduled.
        /// </summary>
        public void ViewAllReplies(string elementID)
        {
            HelperMethods.ShowBusyIndicator();
            var htmlPost = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (htmlPost != null)
            {
                var post = DiscussionBoard.Posts.FirstOrDefault(x => x.DiscussionBoardPostID == htmlPost.PostID);
                if (post != null)
                {
                    var viewAllRepliesPage = new ViewAllRepliesPage(post);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await App.Singleton.DiscussionBoardPage.Navigation.PushAsync(viewAllRepliesPage);
                    });
                }
            }

            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Records the vote and then updates the local survey the way the server would. DidIAnswer
        /// is set and both totals rise by one. Example: 1 of 4 votes becomes 2 of 5, so the bar is
        /// 80 px and the label shows 40%. The survey is then redrawn as results in place of the
        /// form.
        /// </summary>
        public async void AnswerSurvey(string elementID, int answerID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null && post.Survey != null)
            {
                var answer = post.Survey.Answers.FirstOrDefault(x => x.DiscussionBoardPostSurveyAnswerID == answerID);
                if (answer != null)
                {
                    await DiscussionBoardManagerProxy.SaveDiscussionBoardPostSurveyAnswer(
                        App.Singleton.Employee.Session, answerID, null, App.Singleton.Employee.EmployeeID);
                    post.Survey.DidIAnswer = true;
                    post.Survey.TotalVotes++;
                    answer.TotalVotes++;

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await EvaluateJavaScriptAsync("$(\"#" + elementID + "_surveyWrapper" + "\").remove()");
                        // BuildSurvey output uses only double-quoted attributes and encoded answer
                        // text, so it fits inside the single-quoted script literal.
                        await EvaluateJavaScriptAsync("$(\"#" + elementID + "_post .postContent" + "\").append('" +
                                                      BuildSurvey(post) + "')");
                        await EvaluateJavaScriptAsync("$(\"#" + elementID + "_saveAnswer" + "\").off(\"mousedown touchstart\")");
                    });
                }
            }
        }

        /// <summary>
        /// Fetches the users who reacted to the post and shows them grouped by reaction.
        /// </summary>
        public async void DisplayUsersInteractPost(string elementID)
        {
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                var users = await GetDiscussionBoardUserListForPostInteractions(post.PostID);
                DisplayUserInteractions(users);
            }
        }

        /// <summary>
        /// Reply version of DisplayUsersInteractPost, using the reply ID.
        /// </summary>
        public async void DisplayUsersInteractReply(string elementID)
        {
            DiscussionBoardPostHtml reply = null;
            foreach (var post in postsHtml)
            {
                if (reply != null) break;
                if (post.Replies != null)
                    foreach (var r in post.Replies)
                        if (r.ElementID == elementID)
                        {
                            reply = r;
                            break;
                        }
            }

            if (reply != null)
            {
                var users = await GetDiscussionBoardUserListForReplyInteractions(reply.PostID);
                DisplayUserInteractions(users);
            }
        }

        /// <summary>
        /// Sorts users into like, interesting and celebrate sections by InteractionTypeID and skips
        /// any other type. It then shows the sections that have at least one user in one alert. A
        /// null list shows nothing.
        /// </summary>
        private void DisplayUserInteractions(List<UserInteractionListItem> users)
        {
            if (users != null)
            {
                var message = "";

                var likedUsers = new System.Text.StringBuilder(LanguageStrings.DiscussionBoards_UsersLiked +
                                                               " " + Environment.NewLine);
                var interestedUsers = new System.Text.StringBuilder(LanguageStrings.DiscussionBoards_UsersInterested +
                                                                    " " + Environment.NewLine);
                var celebrateUsers =
                    new System.Text.StringBuilder(LanguageStrings.DiscussionBoard_Celebrate + " " +
                                                  Environment.NewLine);

                var hasLike = false;
                var hasInteresting = false;
                var hasCelebrate = false;

                foreach (var user in users)
                {
                    System.Text.StringBuilder sb;
                    switch (user.InteractionTypeID)
                    {
                        case 0:
                            sb = likedUsers;
                            hasLike = true;
                            break;
                        case 1:
                            sb = interestedUsers;
                            hasInteresting = true;
                            break;
                        case 2:
                            sb = celebrateUsers;
                            hasCelebrate = true;
                            break;
                        default:
                            continue;
                    }

                    sb.Append("• " + user.FirstName + " " +
                              user.LastName + " " + Environment.NewLine);
                }

                // string.Format writes a null argument as an empty string, so missing sections
                // disappear. With only likes and celebrations, the message is the likes block, two
                // spaces, a newline and the celebrate block.
                message = string.Format("{0} {1} {2}", hasLike ? likedUsers : null,
                    hasInteresting ? Environment.NewLine + interestedUsers : null,
                    hasCelebrate ? Environment.NewLine + celebrateUsers : null);

                Device.BeginInvokeOnMainThread(() =>
                {
                    HelperMethods.DisplayAlert(LanguageStrings.DiscussionBoards_ViewInteractions, message);
                });
            }
        }

        /// <summary>
        /// Plays the post's video only when it is marked available. It gets a media token, then
        /// pushes VideoPage with the stream URL onto this view's Navigation as a modal.
        /// </summary>
        public async void VideoClicked(string elementID)
        {
            HelperMethods.ShowBusyIndicator();
            var post = postsHtml.FirstOrDefault(x => x.ElementID == elementID);
            if (post != null)
            {
                if (post.Available.HasValue)
                {
                    if (post.Available.Value)
                    {
                        var token = await MediaManagerProxy.GenerateToken(App.Singleton.Employee.Session);
                        var videoPage = new VideoPage(token, post.StreamURL);
                        await Navigation.PushModalAsync(videoPage);
                    }
                }
            }

            HelperMethods.HideBusyIndicator();
        }
    }
}

/*
 * Renders the discussion board view on Android as a WebView whose page calls back into native code
 * through a JavaScript bridge. When an element is attached, the renderer installs its own client,
 * registers a JSBridge under the name jsBridge, and hands the element a SaveFile delegate that
 * writes streams into the app's external pictures folder. After every page load the client injects
 * global JavaScript functions that forward to jsBridge, so markup can call likePost(id) and the
 * like. The bridge then routes each call to the matching method of the renderer's current element.
 * Setting the element's Html property replaces the page, and http or https links open in the
 * system browser instead.
 */
using System;
using System.IO;
using Android.Content;
using Android.Webkit;
using ESSMobile.Components.DiscussionBoards.Controls;
using ESSMobile.Droid.Renderers;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EnvironmentDroid = Android.OS.Environment;
using SFile = System.IO.File;
using WebView = Xamarin.Forms.WebView;

[assembly: ExportRenderer(typeof(DiscussionBoardPostsView), typeof(DiscussionBoardPostsViewRenderer))]
namespace ESSMobile.Droid.Renderers
{
    /// <summary>
    /// Android renderer for DiscussionBoardPostsView, registered through the ExportRenderer
    /// attribute above the namespace, building on the Forms WebViewRenderer so Source, navigation
    /// and JavaScript evaluation keep their base behaviour.
    /// </summary>
    public class DiscussionBoardPostsViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Global wrapper functions, one per bridge method, each passing its single id argument
        /// through to the jsBridge object of the same name (loadMorePosts takes none). They are
        /// evaluated after every page load, so page handlers that call them only work once loading
        /// has finished. Any name added here also needs an exported method with the same Export
        /// name in JSBridge.
        /// </summary>
        private const string JavascriptFunction = "function likePost(postID){jsBridge.likePost(postID);}" +
                                      "function celebratePost(postID){jsBridge.celebratePost(postID);}" +
                                      "function interestingPost(postID){jsBridge.interestingPost(postID);}" +
                                      "function replyPost(postID){jsBridge.replyPost(postID);}" +
                                      "function postNewReply(postID){jsBridge.postNewReply(postID);}" +
                                      "function likeReply(replyID){jsBridge.likeReply(replyID);}" +
                                      "function celebrateReply(replyID){jsBridge.celebrateReply(replyID);}" +
                                      "function interestingReply(replyID){jsBridge.interestingReply(replyID);}" +
                                      "function answerSurvey(postID){jsBridge.answerSurvey(postID);}" +
                                      "function editPost(postID){jsBridge.editPost(postID);}" +
                                      "function displayPostOptions(postID){jsBridge.displayPostOptions(postID);}" +
                                      "function deletePost(postID){jsBridge.deletePost(postID);}" +
                                      "function editReply(replyID){jsBridge.editReply(replyID);}" +
                                      "function displayReplyOptions(replyID){jsBridge.displayReplyOptions(replyID);}" +
                                      "function deleteReply(replyID){jsBridge.deleteReply(replyID);}" +
                                      "function viewAllReplies(postID){jsBridge.viewAllReplies(postID);}" +
                                      "function pinPost(postID){jsBridge.pinPost(postID);}" +
                                      "function loadMorePosts(){jsBridge.loadMorePosts();}" +
                                      "function displayUsersInteractPost(postID){jsBridge.displayUsersInteractPost(postID);}" +
                                      "function displayUsersInteractReply(replyID){jsBridge.displayUsersInteractReply(replyID);}"+
                                      "function editImage(postID){jsBridge.editImage(postID);}" +
                                      "function editReplyImage(replyID){jsBridge.editReplyImage(replyID);}"+
                                      "function videoClicked(postID){jsBridge.videoClicked(postID);}";

        /// <summary>
        /// Running number used to name files written by SaveFile; it lives per renderer instance
        /// and starts at 0.
        /// </summary>
        private int fileCounter;

        public DiscussionBoardPostsViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Wires the native WebView to the Forms element; base.OnElementChanged runs first so
        /// Control and Element already refer to the native view and the new element.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
                
            // The old element loses its bridge registration before its Cleanup runs.
            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("jsBridge");
                ((DiscussionBoardPostsView) e.OldElement).Cleanup();
            }

            // The client, bridge and settings are set up for each new element, since a reused
            // renderer keeps the same Android WebView.
            if (e.NewElement != null)
            {
                // The client gets the new element directly so OnPageFinished can report
                // FinishedLoading to it; the "javascript: " prefix is kept in the string passed to
                // EvaluateJavascript.
                Control.SetWebViewClient(new JavascriptWebViewClient(this, (DiscussionBoardPostsView)Element, $"javascript: {JavascriptFunction}"));
                // The bridge holds only a weak reference to this renderer and resolves Element on
                // each call, so it follows whichever element is attached at that moment.
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
                Control.Settings.AllowFileAccess = true;
                Control.Settings.AllowFileAccessFromFileURLs = false;
                Control.Settings.AllowUniversalAccessFromFileURLs = false;

                // The delegate lets shared code store a stream on the device and get back a URI
                // the WebView can load.
                if (e.NewElement is DiscussionBoardPostsView newView)
                {
                    newView.SaveFile = SaveFile;
                }
            }
        }

        /// <summary>
        /// Writes the stream from getStream to a numbered file in the app-specific external
        /// pictures directory and returns a file URI for it. The directory is created if it does
        /// not exist, and the stream is opened only after that. Both streams are disposed by the
        /// using blocks even if the copy throws.
        /// </summary>
        private string SaveFile(Func<Stream> getStream, string extension)
        {
            var documents = Context.GetExternalFilesDir(EnvironmentDroid.DirectoryPictures);

            // Example: with fileCounter at 0 and extension "jpg", the name is "0.jpg" and the
            // counter moves to 1. The extension is expected without a leading dot, since one is
            // added here.
            var file = $"{fileCounter++}.{extension}";
            var documentsPath = documents.AbsolutePath;
            var filePath = Path.Combine(documentsPath, file);
            if (!Directory.Exists(documentsPath))
            {
                Directory.CreateDirectory(documentsPath);
            }

            using (var stream = getStream())
            {
                using (var outputStream = SFile.OpenWrite(filePath))
                {
                    stream.CopyTo(outputStream);
                }
            }

            return "file://" + filePath;
        }

        /// <summary>
        /// Turns changes to the element's Html property into a new page, and turns JavaScript on
        /// whenever any property changes.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "Html")
            {
                if (Element is DiscussionBoardPostsView view)
                {
                    // An empty or null Html is ignored, so the page already shown stays in place;
                    // otherwise the HTML is wrapped in an HtmlWebViewSource and the base renderer
                    // loads it.
                    if (!string.IsNullOrEmpty(view.Html))
                    {
                        view.Source = new HtmlWebViewSource()
                        {
                            Html = view.Html
                        };
                    }
                }
            }

            // JavaScript must be on for the injected functions and the jsBridge calls to work;
            // Control can be null before the native view exists.
            if(Control != null)
            {
                Control.Settings.JavaScriptEnabled = true;
            }
        }
        
        /// <summary>
        /// On managed disposal the attached element, if any, gets Cleanup before the base renderer
        /// releases the native view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((DiscussionBoardPostsView)Element)?.Cleanup();
            }
                
            base.Dispose(disposing);
        }

        /// <summary>
        /// WebView client that injects the bridge functions once each page finishes loading and
        /// sends web links to the external browser.
        /// </summary>
        private class JavascriptWebViewClient : FormsWebViewClient
        {
            private readonly string _javascript;
            private readonly DiscussionBoardPostsView element;

            public JavascriptWebViewClient(DiscussionBoardPostsViewRenderer renderer, DiscussionBoardPostsView element, string javascript) : base(renderer)
            {
                _javascript = javascript;
                this.element = element;
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                // The base handler runs first, then the functions are defined, then the element is
                // told that loading is done, so by FinishedLoading the page can already call
                // jsBridge.
                base.OnPageFinished(view, url);
                view.EvaluateJavascript(_javascript, null);
                element.FinishedLoading();
            }

            /// <summary>
            /// Returning true cancels navigation inside the WebView; http and https links are
            /// handed to Xamarin.Essentials Browser without awaiting it. Every other scheme returns
            /// false and the WebView loads it itself.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                if (request.Url.Scheme == "http" || request.Url.Scheme == "https")
                {
                    Browser.OpenAsync(request.Url.ToString());
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Object exposed to page JavaScript as jsBridge; it derives from Java.Lang.Object so
        /// AddJavascriptInterface can take it. Each method carries JavascriptInterface so Android
        /// exposes it, and Export so the Java name matches the call in the injected script.
        /// </summary>
        private class JSBridge : Java.Lang.Object
        {
            /// <summary>
            /// Weak so the Java side holding the bridge does not keep the renderer alive; once the
            /// renderer is collected, bridge calls are dropped without error.
            /// </summary>
            private readonly System.WeakReference<DiscussionBoardPostsViewRenderer> DiscussionBoardPostsViewRenderer;

            public JSBridge(DiscussionBoardPostsViewRenderer hybridRenderer)
            {
                DiscussionBoardPostsViewRenderer = new System.WeakReference<DiscussionBoardPostsViewRenderer>(hybridRenderer);
            }

            [JavascriptInterface]
            [Export("likePost")]
            public void LikePost(string id)
            {
                // Android calls bridge methods on a WebView thread rather than the UI thread; this
                // one and most others call the element directly on that thread, while a few
                // marshal to the main thread first.
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).LikePost(id);
                }
            }

            [JavascriptInterface]
            [Export("celebratePost")]
            public void CelebratePost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).CelebratePost(id);
                }
            }

            [JavascriptInterface]
            [Export("interestingPost")]
            public void InterestingPost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).InterestingPost(id);
                }
            }

            [JavascriptInterface]
            [Export("replyPost")]
            public void ReplyPost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).ReplyPost(id);
                }
            }

            [JavascriptInterface]
            [Export("postNewReply")]
            public void PostNewReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    // EvaluateJavaScriptAsync is run on the main thread, so the read of the reply
                    // text happens inside BeginInvokeOnMainThread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Reads the reply box for the post with jQuery; for id "42" the selector
                        // is "#42_newReply".
                        var reply = await ((DiscussionBoardPostsView)hybridRenderer.Element).EvaluateJavaScriptAsync($"$('#{id}_newReply').val()");
                        // An empty or null reply is not sent.
                        if (!string.IsNullOrEmpty(reply))
                        {
                            ((DiscussionBoardPostsView)hybridRenderer.Element).PostNewReply(id, reply);
                        }
                    });
                }
            }

            [JavascriptInterface]
            [Export("likeReply")]
            public void LikeReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).LikeReply(id);
                }
            }

            [JavascriptInterface]
            [Export("celebrateReply")]
            public void CelebrateReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).CelebrateReply(id);
                }
            }

            [JavascriptInterface]
            [Export("interestingReply")]
            public void InterestingReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).InterestingReply(id);
                }
            }

            [JavascriptInterface]
            [Export("viewAllReplies")]
            public void ViewAllReplies(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).ViewAllReplies(id);
                }
            }

            [JavascriptInterface]
            [Export("answerSurvey")]
            public void AnswerSurvey(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    // Reads the checked survey option on the main thread before passing it on.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // For id "42" the selector is input[name="42_surveyAnswer"]:checked, and
                        // the value of the checked radio input is returned.
                        var answer = await ((DiscussionBoardPostsView)hybridRenderer.Element).EvaluateJavaScriptAsync($"$('input[name=\"{id}_surveyAnswer\"]:checked').val()");
                        // Only a numeric value is passed on; with no option checked, or a
                        // non-numeric value, TryParse fails and nothing is sent. Example: "3"
                        // becomes AnswerSurvey("42", 3).
                        if (int.TryParse(answer, out var selected))
                        {
                            ((DiscussionBoardPostsView)hybridRenderer.Element).AnswerSurvey(id, selected);
                        }
                    });
                }
            }

            [JavascriptInterface]
            [Export("editPost")]
            public void EditPost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).EditPost(id);
                }
            }

            /// <summary>
            /// JavaScript calls this as displayPostOptions because of the Export name, whatever the
            /// C# method is called.
            /// </summary>
            [JavascriptInterface]
            [Export("displayPostOptions")]
            public void displayPostOptions(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DisplayPostOptions(id);
                }
            }

            [JavascriptInterface]
            [Export("deletePost")]
            public void DeletePost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DeletePost(id);
                }
            }

            [JavascriptInterface]
            [Export("editReply")]
            public void EditReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).EditReply(id);
                }
            }

            [JavascriptInterface]
            [Export("displayReplyOptions")]
            public void DisplayReplyOptions(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DisplayReplyOptions(id);
                }
            }

            [JavascriptInterface]
            [Export("deleteReply")]
            public void DeleteReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DeleteReply(id);
                }
            }

            /// <summary>
            /// The only bridge method without an id, matching the parameterless loadMorePosts
            /// wrapper in the injected script.
            /// </summary>
            [JavascriptInterface]
            [Export("loadMorePosts")]
            public void LoadMorePosts()
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).LoadMorePosts();
                }
            }

            [JavascriptInterface]
            [Export("pinPost")]
            public void PinPost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).PinPost(id);
                }
            }

            [JavascriptInterface]
            [Export("displayUsersInteractPost")]
            public void DisplayUsersInteractPost(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DisplayUsersInteractPost(id);
                }
            }

            [JavascriptInterface]
            [Export("displayUsersInteractReply")]
            public void DisplayUsersInteractReply(string id)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    ((DiscussionBoardPostsView)hybridRenderer.Element).DisplayUsersInteractReply(id);
                }
            }

            [JavascriptInterface]
            [Export("editImage")]
            public void EditImage(string postID)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    // Image editing for a post is forwarded on the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ((DiscussionBoardPostsView)hybridRenderer.Element).EditImage(postID);
                    });
                }
            }

            [JavascriptInterface]
            [Export("editReplyImage")]
            public void EditReplyImage(string replyID)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    // Image editing for a reply is forwarded on the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ((DiscussionBoardPostsView)hybridRenderer.Element).EditReplyImage(replyID);
                    });
                }
            }

            [JavascriptInterface]
            [Export("videoClicked")]
            public void VideoClicked(string postID)
            {
                if (DiscussionBoardPostsViewRenderer != null && DiscussionBoardPostsViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    // Video clicks are forwarded on the main thread, as the image edit calls are.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ((DiscussionBoardPostsView)hybridRenderer.Element).VideoClicked(postID);
                    });
                }
            }
        }
    }
}

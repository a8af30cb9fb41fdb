/*
 * Drives a discussion board screen: it loads the board and its posts through the discussion board
 * proxy, lets the user write a message, feedback, survey or celebration post with an optional
 * photo or video, and sends it back. Refresh fetches the board header and the posts, then either
 * replaces the list or appends a further page, and hands the result to the PostsView control. The
 * compose state lives in shared fields: the picked image as base64, the picked video, the post
 * being edited and the upload cancellation source. The photo and video handlers fill these fields,
 * SavePost reads them, and ResetAddPost clears them. A video post is saved first to get an
 * identifier, then uploaded with a media token, then polled until it is available, and the posts
 * are then reloaded.
 */
namespace ESSMobile.Components.DiscussionBoards.Views
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using DORLALIA.Services.Foundation.DiscussionBoards;
    using System.Threading.Tasks;
    using ESSMobile.Components.DiscussionBoards.Classes;
    using System.IO;
    using Xamarin.Essentials;
    using Plugin.Media;
    using System.Linq;
    using Fenbero.services.Classes;
    using ESSMobile.Controls;
    using ESSMobile.Classes;
    using ESSMobile.Components.DiscussionBoards.Controls;
    using HtmlAgilityPack;
    using System.Collections.Generic;
    using System.Threading;
    using ESSMobile.Managers;
    using FFImageLoading.Svg.Forms;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscussionBoardPage : ContentPage
    {
        #region Member Fields

        /// <summary>
        /// Board shown by this page. Only the name-taking constructor sets it, and it is passed to
        /// every board and post request; the parameterless constructor leaves it at 0.
        /// </summary>
        private readonly int discussionBoardID;
        private readonly bool shouldRefresh = true;
        /// <summary>
        /// Backing field of DiscussionBoard. Refresh reads it directly right after assigning the
        /// property, to copy the description.
        /// </summary>
        private DiscussionBoard discussionBoard;
        private string description;
        /// <summary>
        /// Guard that makes Refresh return at once while an earlier call is still awaiting the
        /// service, so overlapping loads do not interleave their list updates. OnAppearing,
        /// SavePost and IsVideoReadyAsync can all start a load.
        /// </summary>
        private bool refreshing;
        /// <summary>
        /// File name of the picked photo or video. The pickers write it, and ResetAddPost and
        /// ShowCreateMessage clear it.
        /// </summary>
        private string postFileName;
        /// <summary>
        /// Base64 of the picked or edited photo. When it is not empty, SavePost puts it in front of
        /// the post text as an inline image, and ValidateAddPost accepts it in place of text.
        /// </summary>
        private string postFileBase64;
        private DiscussionBoardAddReply currentNewReply;
        /// <summary>
        /// Post being edited, or null when writing a new one. SavePost sends its
        /// DiscussionBoardPostID, or -1 when it is null.
        /// </summary>
        private DiscussionBoardPost editingPost;
        /// <summary>
        /// Element identifier of the edited post inside PostsView. When it is set, SavePost pushes
        /// the new text into that element before reloading.
        /// </summary>
        private string editingPostElementID;
        /// <summary>
        /// Picked or recorded video. At App version 5 or above, a non-null value sends SavePost
        /// down the upload path; it also satisfies the content check in ValidateAddPost.
        /// </summary>
        private Plugin.Media.Abstractions.MediaFile video;
        /// <summary>
        /// Created just before a video upload starts. CancelVideoUploadClicked cancels it and sets
        /// it to null, and SavePost sets it to null once saving is done.
        /// </summary>
        private CancellationTokenSource videoUploadCancelationToken;
        /// <summary>
        /// The one video player shown at the top of MessagePostFrame. ShowMediaElement creates it
        /// on first use and reuses it after that; RemovePostMediaElement takes it out.
        /// </summary>
        private MediaElement postMediaElement;
        /// <summary>
        /// Makes OnAppearing load only the first time the page appears. Coming back from a modal
        /// page, such as the image editor, then does not call Refresh, whose ResetAddPost would
        /// wipe the post being written.
        /// </summary>
        private bool firstLoad = true;

        #endregion

        #region Properties

        private int myID => App.Singleton.Employee.EmployeeID;

        /// <summary>
        /// Localised text for every alert, placeholder and option label. Because the page is its
        /// own BindingContext, XAML can bind to it as well.
        /// </summary>
        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        /// <summary>
        /// Raises a change notification so bound XAML updates. Refresh sets it from the loaded
        /// board.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Refresh assigns this property when it reloads the header. The posts list sits in its
        /// Posts, which Refresh either replaces or extends.
        /// </summary>
        public DiscussionBoard DiscussionBoard
        {
            get
            {
                return this.discussionBoard;
            }
            set
            {
                this.discussionBoard = value;
                OnPropertyChanged("DiscussionBoard");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the board ID at 0 and sets no binding context; only the other constructor
        /// prepares the page for loading.
        /// </summary>
        public DiscussionBoardPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title comes from the name, and binding to this page exposes Description,
        /// DiscussionBoard and LanguageStrings to the XAML.
        /// </summary>
        public DiscussionBoardPage(string name, int discussionBoardID)
        {
            InitializeComponent();

            this.Title = name;
            this.discussionBoardID = discussionBoardID;
            this.BindingContext = this;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The first appearance passes refreshBoard true, so the header and description are fetched
        /// along with the posts.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (firstLoad)
            {
                Refresh(true);

                firstLoad = false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the posts, and the board header too when refreshBoard is true. With lastPostID
        /// set, the fetched posts are appended and PostsView redraws from the first new post; for
        /// example, with 20 posts loaded and 10 returned, the new first post sits at index 20.
        /// Without it, the list is replaced and redrawn from 0. Being async void, callers never
        /// wait for it to finish.
        /// </summary>
        public async void Refresh(bool refreshBoard = false, int? lastPostID = null, DateTime? lastPostDateTime = null)
        {
            // The inner handler's filter lets BadSessionException pass through to this outer
            // catch, which hands it to the session handler.
            try
            {
                // The check and the set both happen before the first await, so a second call that
                // arrives during the awaits sees the flag and returns.
                if (refreshing)
                    return;

                refreshing = true;

                try
                {
                    HelperMethods.ShowBusyIndicator();
                    // Every refresh throws away the post being composed, including editor text,
                    // survey rows, the photo and the video.
                    currentNewReply = null;
                    ResetAddPost();

                    // Requests are scoped to the employee's store; location is always sent as null
                    // from this page.
                    int? storeID = App.Singleton.Employee.StoreID;
                    int? locationID = null;

                    if (refreshBoard)
                    {
                        // Only a refreshBoard call replaces the DiscussionBoard object. Other
                        // calls keep it and change only its Posts.
                        DiscussionBoard = await Managers.DiscussionBoardManagerProxy.GetDiscussionBoard(App.Singleton.Employee.Session, discussionBoardID,
                                                                                                        App.Singleton.Culture, userID: null, 
                                                                                                        storeID, locationID, App.Singleton.Employee.EmployeeID);

                        // When the service returns no board, Description keeps its previous value.
                        if (discussionBoard != null)
                            Description = discussionBoard.Description;
                    }

                    // lastPostID and lastPostDateTime together act as the paging cursor. When both
                    // are null the request has no cursor, and the branch below replaces the list.
                    List<DiscussionBoardPost> posts = await Managers.DiscussionBoardManagerProxy.GetDiscussionBoardPosts(App.Singleton.Employee.Session,
                                                                                                                         discussionBoardID, 
                                                                                                                         userID: null,
                                                                                                                         storeID, locationID,
                                                                                                                         lastPostID: lastPostID, 
                                                                                                                         postCount: null, employeeID: App.Singleton.Employee.EmployeeID,
                                                                                                                         lastPostDateTime: lastPostDateTime);

                    if (posts.Count > 0)
                    {
                        // Append mode: passing true to PostsView.Refresh, with the start index,
                        // redraws only from the new posts onward.
                        if (lastPostID.HasValue)
                        {
                            DiscussionBoard.Posts.AddRange(posts);

                            PostsView.Refresh(DiscussionBoard.Posts.IndexOf(posts[0]), true);
                        }
                        else
                        {
                            // Replace mode: the new list takes the place of the old one, and the
                            // view redraws from the top.
                            DiscussionBoard.Posts = posts;

                            PostsView.Refresh(0, false);
                        }
                    }
                    else
                    {
                        // An empty result leaves the list as it is and only tells PostsView to
                        // stop its refresh state.
                        PostsView.stopRefreshing = true;
                    }

                    HelperMethods.HideBusyIndicator();
                }
                catch (Exception ex) when (!(ex is BadSessionException))
                {
                    HelperMethods.HideBusyIndicator();
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
                }

                // Cleared after both success and handled errors, so later refreshes are accepted
                // again.
                refreshing = false;
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// Gives PostsView the height left after a fixed 72 plus room for whichever compose frame
        /// is visible. The message frame takes 326 with a photo and 90 without, the survey frame
        /// 200, and any other frame 50. For example, a height of 800 with the message frame and a
        /// photo gives 800 - (72 + 326) = 402. The value is only worked out again when the layout
        /// system calls this method.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            double postsHeight = 72;

            if (MessagePostFrame.IsVisible)
            {
                PostsView.HeightRequest = height - (postsHeight + (PostPhotoElement.IsVisible ? 326 : 90));
            }
            else if (SurveyPostFrame.IsVisible)
            {
                PostsView.HeightRequest = height - (postsHeight + 200);
            }
            else
            {
                PostsView.HeightRequest = height - (postsHeight + 50);
            }
        }

        /// <summary>
        /// The three Tapped handlers only switch the visible compose frame. The Clicked handlers
        /// below submit through SavePost with a fixed post type.
        /// </summary>
        private void MessageTapped(Object sender, EventArgs e)
        {
            ShowCreateMessage(PostType.Message);
        }

        private void FeedbackTapped(Object sender, EventArgs e)
        {
            ShowCreateMessage(PostType.Feedback);
        }

        private void SurveyTapped(object sender, EventArgs e)
        {
            ShowCreateMessage(PostType.Survey);
        }

        private void PostMessageClicked(Object sender, EventArgs e)
        {
            SavePost(PostType.Message);
        }

        private void PostFeedbackClicked(Object sender, EventArgs e)
        {
            SavePost(PostType.Feedback);
        }

        private void PostSurveyClicked(Object sender, EventArgs e)
        {
            SavePost(PostType.Survey);
        }

        /// <summary>
        /// A celebration post takes its text from the message editor (the default branch of
        /// GetPostText), and ValidateAddPost has no extra rule for it.
        /// </summary>
        private void PostCelebrationClicked(Object sender, EventArgs e)
        {
            SavePost(PostType.Celebration);
        }

        /// <summary>
        /// Validates the compose area, builds the post text, then either saves and uploads a video
        /// or saves in a single call. It then clears the edit and video state and reloads the
        /// posts. The busy indicator shown at the start is hidden on every return except a bad
        /// session.
        /// </summary>
        private async void SavePost(PostType type)
        {
            try
            {
                HelperMethods.ShowBusyIndicator();

                // Returns null when the post is valid; otherwise it returns the localised message
                // to show.
                string error = ValidateAddPost(type);

                if (error != null)
                {
                    HelperMethods.DisplayAlert("", error);
                    HelperMethods.HideBusyIndicator();

                    return;
                }

                // -1 marks a new post; otherwise this is the ID of the post being edited.
                int editingPostID = editingPost?.DiscussionBoardPostID ?? -1;

                string postText = GetPostText(type);

                // The photo is sent inside the HTML text as a data URI at 300px wide, followed by
                // a line break and the typed text. The separate image arguments of the save call
                // stay null.
                if (!string.IsNullOrEmpty(postFileBase64))
                {
                    postText = "<img src=\"data:image/png;base64, " + postFileBase64 + "\" style=\"width: 300px;\" class=\"fr-fic fr-dib fr-draggable\"> <br /> " + postText;
                }

                // Only today's date is sent, formatted by HelperMethods, with no time of day.
                string postDate = HelperMethods.ToDateString(DateTime.Today);
                // Survey answers come from the survey rows, or null when the survey frame is
                // hidden or has no rows.
                string[] surveyAnswers = GetSurveyAnswers();

                int? storeID = App.Singleton.Employee.StoreID;
                int? locationID = null;

                // AddPhotoClicked only offers video at version 5 or above. Below that, or with no
                // video, the post goes through the single save call in the else branch.
                if (App.Singleton.Version >= 5 && video != null)
                {
                    // With the final true argument, this save returns an identifier. It is used
                    // for the upload URL, for deleting the post if the upload fails, and for
                    // polling the video status. A null or empty result ends saving with an alert.
                    string uuId = await DiscussionBoardManagerProxy.SaveEditedPost(App.Singleton.Employee.Session, discussionBoardID, editingPostID,
                                                                                       (int)type, postText, 
                                                                                       fileID: null, imageBase64: null, fileName: null,
                                                                                       date: postDate, userID: null, surveyAnswers, celebratedUserID: null,
                                                                                       storeID, locationID, App.Singleton.Employee.EmployeeID, true);

                    if (string.IsNullOrEmpty(uuId))
                    {
                        HelperMethods.DisplayAlert("", LanguageStrings.DiscussionBoards_FailedToUploadVideo);
                        HelperMethods.HideBusyIndicator();

                        return;
                    }

                    // The cancel label and token source are set up before the first await for the
                    // upload, so the user can cancel while the token is fetched and the file is
                    // sent.
                    CancelUploadVideoLabel.IsVisible = true;
                    videoUploadCancelationToken = new CancellationTokenSource();

                    // The upload is authorised by a token from MediaManagerProxy together with the
                    // subscription key from system options.
                    string tokenString = await MediaManagerProxy.GenerateToken(App.Singleton.Employee.Session);
                    string postEndpoint = App.Singleton.SystemOptions.MediaServicesUploadURL;

                    string subscriptionKey = App.Singleton.SystemOptions.MediaServicesSubscriptionKey;

                    // A factory rather than an open stream, so that UploadVideoAsync opens the
                    // video file itself each time it calls it.
                    Func<Stream> stream = new Func<Stream>(() => { return video.GetStream(); });

                    string fileName = Path.GetFileName(video.Path);

                    // On iOS the name becomes a new GUID plus the original extension; for example,
                    // a picked file ending in ".mov" is sent as a GUID followed by ".mov".
                    if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        var guid = Guid.NewGuid();
                        fileName = guid.ToString() + Path.GetExtension(fileName);
                    }

                    CancellationToken videoUploadToken = videoUploadCancelationToken.Token;

                    // The identifier is inserted into the configured upload URL template with
                    // string.Format, and the token allows the upload to be cancelled.
                    bool uploadOK = await ServiceManager.UploadVideoAsync(string.Format(postEndpoint, uuId), subscriptionKey,
                                                                          tokenString, stream, fileName, videoUploadToken);

                    // When the upload fails, the post record saved above is deleted, addressed by
                    // its identifier with an ID of -1, before the method returns.
                    if (!uploadOK)
                    {
                        HelperMethods.DisplayAlert("", LanguageStrings.DiscussionBoards_FailedToUploadVideo);

                        await DiscussionBoardManagerProxy.DeleteDiscussionBoardPost(App.Singleton.Employee.Session, -1, uuId);

                        CancelUploadVideoLabel.IsVisible = false;
                        HelperMethods.HideBusyIndicator();

                        return;
                    }

                    CancelUploadVideoLabel.IsVisible = false;

                    // Not awaited. Polling goes on in the background while this method continues,
                    // and IsVideoReadyAsync reloads the posts once the server reports the video
                    // available.
                    IsVideoReadyAsync(uuId);

                    uuId = null;
                }
                else
                {
                   await DiscussionBoardManagerProxy.SaveEditedPost(App.Singleton.Employee.Session, discussionBoardID, editingPostID,
                                                                              (int)type, postText, 
                                                                              fileID: null, imageBase64: null, fileName: null,
                                                                              date: postDate, userID: null, surveyAnswers, celebratedUserID: null,
                                                                              storeID, locationID, App.Singleton.Employee.EmployeeID);
                }

                // Updates the edited post's element inside PostsView straight away, before the
                // reload below.
                if (editingPostElementID != null)
                    PostsView.SaveEditedPost(editingPostElementID, postText);

                // Clears the edit and video state so the next post starts fresh. The Refresh that
                // follows also resets the compose area through ResetAddPost.
                videoUploadCancelationToken = null;
                editingPost = null;
                editingPostElementID = null;
                video = null;
                
                // Reloads the posts only, with no header and no cursor, so the list is replaced
                // from the top.
                Refresh();

                postText = null;
                
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);

                return;
            }

            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Reads the post type from the visible frame, checking message, then feedback, then
        /// survey. Message is the fallback when none is visible.
        /// </summary>
        private PostType GetPostType()
        {
            if (MessagePostFrame.IsVisible)
                return PostType.Message;
            else if (FeedbackPostFrame.IsVisible)
                return PostType.Feedback;
            else if (SurveyPostFrame.IsVisible)
                return PostType.Survey;

            return PostType.Message;
        }

        /// <summary>
        /// Feedback reads its own editor and a survey reads its question. Message, celebration and
        /// any other type read the message editor.
        /// </summary>
        private string GetPostText(PostType type)
        {
            switch (type)
            {
                case PostType.Feedback:
                    return AddFeedbackEditor.Text;

                case PostType.Survey:
                    return SurveyQuestionEntry.Text;

                default:
                    return AddMessageEditor.Text;
            }
        }

        /// <summary>
        /// Collects the text of each row added by AddSurveyQuestion. A row is a horizontal
        /// StackLayout with an Entry first and a remove icon second; rows with fewer than two
        /// children, or without an Entry first, are skipped. Entries left blank still produce
        /// items, which ValidateAddPost then rejects.
        /// </summary>
        private string[] GetSurveyAnswers()
        {
            if (GetPostType() == PostType.Survey && SurveyAnswersLayout.Children.Count > 0)
            {
                List<string> answers = new List<string>();

                foreach (View view in SurveyAnswersLayout.Children)
                {
                    if (view is StackLayout layout)
                    {
                        if (layout.Children.Count > 1)
                        {
                            if (layout.Children[0] is Entry answerEntry)
                            {
                                answers.Add(answerEntry.Text);
                            }
                        }
                    }
                }

                return answers.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Returns the compose area to the message frame, with empty editors, no survey rows and no
        /// photo or video. It leaves editingPost and editingPostElementID untouched; SavePost
        /// clears those itself.
        /// </summary>
        private void ResetAddPost()
        {
            MessagePostFrame.IsVisible = true;
            FeedbackPostFrame.IsVisible = false;
            SurveyPostFrame.IsVisible = false;

            AddMessageEditor.Text = "";
            AddFeedbackEditor.Text = "";
            SurveyAnswersLayout.Children.Clear();
            SurveyQuestionEntry.Text = "";
            PostPhotoElement.Source = null;
            PostPhotoElement.IsVisible = false;
            CancelUploadVideoLabel.IsVisible = false;
            postFileName = null;
            postFileBase64 = null;
            video = null;

            // Takes the video player out of the message frame so a later video gets a new one.
            RemovePostMediaElement();
        }

        /// <summary>
        /// Returns the first rule that fails, checking content first and then the survey rules. For
        /// example, a survey with the answers "Yes" and "" gets the empty-answer message, and a
        /// survey with only one answer gets the at-least-two message.
        /// </summary>
        private string ValidateAddPost(PostType type)
        {
            // A photo or a video on its own is enough; text is required only when both are absent.
            // For a survey, the text is the question.
            if (string.IsNullOrEmpty(postFileBase64) && video == null && string.IsNullOrEmpty(GetPostText(type)))
                return LanguageStrings.DiscussionBoards_PostMessageRequired;

            if (type == PostType.Survey)
            {
                string[] answers = GetSurveyAnswers();

                if (answers == null || answers.Length < 2)
                    return LanguageStrings.DiscussionBoards_AtLeastTwoSurveyAnswers;

                if (answers.Any(x => string.IsNullOrEmpty(x)))
                    return LanguageStrings.DiscussionBoards_OneOrMoreAnswersIsEmpty;
            }

            return null;
        }

        /// <summary>
        /// Hides all three frames, then shows the one asked for. Feedback and survey also drop any
        /// picked photo and video, since only the message frame shows them; choosing message keeps
        /// them.
        /// </summary>
        private void ShowCreateMessage(PostType type)
        {
            MessagePostFrame.IsVisible = false;
            FeedbackPostFrame.IsVisible = false;
            SurveyPostFrame.IsVisible = false;

            switch (type)
            {
                case PostType.Message:
                    MessagePostFrame.IsVisible = true;
                    break;

                case PostType.Feedback:
                    FeedbackPostFrame.IsVisible = true;
                    postFileName = null;
                    postFileBase64 = null;
                    video = null;
                    PostPhotoElement.Source = null;
                    PostPhotoElement.IsVisible = false;
                    break;

                case PostType.Survey:
                    SurveyPostFrame.IsVisible = true;
                    postFileName = null;
                    postFileBase64 = null;
                    video = null;
                    PostPhotoElement.Source = null;
                    PostPhotoElement.IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Adds one answer row with the Entry first and the remove icon second. GetSurveyAnswers
        /// depends on this order and on the row having more than one child.
        /// </summary>
        private void AddSurveyQuestion(object sender, EventArgs e)
        {
            StackLayout layout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 0)
            };

            Entry entry = new Entry()
            {
                Placeholder = LanguageStrings.DiscussionBoards_Answer,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            SvgCachedImage removeImage = new SvgCachedImage()
            {
                HeightRequest = 28,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // Picks the light or dark delete icon according to the app theme.
            removeImage.SetOnAppTheme<ImageSource>(FFImageLoading.Forms.CachedImage.SourceProperty, "delete.svg", "dark_delete.svg");

            TapGestureRecognizer removeTap = new TapGestureRecognizer();
            // The handler captures this row's layout, so a tap removes exactly this row from the
            // answers.
            removeTap.Tapped += (o, s) =>
            {
                SurveyAnswersLayout.Children.Remove(layout);
            };
            removeImage.GestureRecognizers.Add(removeTap);

            layout.Children.Add(entry);
            layout.Children.Add(removeImage);

            SurveyAnswersLayout.Children.Add(layout);
        }

        /// <summary>
        /// If the content holds any non-text node, the user is warned that formatting will be lost.
        /// On OK, post.Content is replaced with its plain inner text on the passed object itself
        /// before editing; on Cancel nothing changes. Plain-text posts go straight to EditPost.
        /// </summary>
        public void EditMessagePost(DiscussionBoardPost post, string elementID = null)
        {
            if (HasHTML(post.Content))
            {
                HelperMethods.Confirm("", LanguageStrings.DiscussionBoards_EditingWillRemoveFormatting, LanguageStrings.All_OK, LanguageStrings.All_Cancel, (result) =>
                {
                    if (result)
                    {
                        HtmlDocument htmlDoc = new HtmlDocument();
                        htmlDoc.LoadHtml(post.Content);

                        // InnerText keeps the text of every node and drops the tags, so an inline
                        // data-URI image in the content is dropped as well.
                        post.Content = htmlDoc.DocumentNode.InnerText;

                        EditPost(post);
                    }
                });
            }
            else
            {
                EditPost(post);
            }
        }

        /// <summary>
        /// Parses the text and reports whether any node other than text appears. For example,
        /// "Hello" gives false and "Hello &lt;b&gt;all&lt;/b&gt;" gives true because of the element
        /// node.
        /// </summary>
        private bool HasHTML(string text)
        {
            HtmlDocument htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(text);

            return !HtmlIsJustText(htmlDoc.DocumentNode);
        }

        /// <summary>
        /// All returns true when there are no descendants, so empty content counts as plain text.
        /// </summary>
        private bool HtmlIsJustText(HtmlNode doc)
        {
            return doc.Descendants().All(n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Text);
        }

        /// <summary>
        /// Switches to the message frame, records the post and its element ID, and fills the editor
        /// with the content. When the post has an attachment (FileID above 0), it downloads the
        /// attachment and shows it as the photo preview. The downloaded bytes are only displayed;
        /// postFileBase64 is not set from them.
        /// </summary>
        private async void EditPost(DiscussionBoardPost post, string elementID = null)
        {
            ShowCreateMessage(PostType.Message);

            editingPost = post;
            editingPostElementID = elementID;

            AddMessageEditor.Text = post.Content;

            if (post.FileID > 0)
            {
                // The attachment is requested by FileID, sent as "data", and by file name.
                byte[] content = await ServiceManager.GetAsync("services/Attachments/CommunicationAttachment.aspx", TimeSpan.Zero,
                                                                new KeyValuePair<string, string>("data", post.FileID.ToString()),
                                                                new KeyValuePair<string, string>("fileName", post.FileName));

                if (content != null)
                {
                    // The factory opens a new MemoryStream over the captured bytes each time the
                    // source is read.
                    PostPhotoElement.Source = ImageSource.FromStream(() => { return new MemoryStream(content); });

                    PostPhotoElement.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// At version 5 or above, the option sheet also offers uploading and recording video. The
        /// chosen label is matched against the localised strings, so Cancel or dismissing the sheet
        /// matches none and does nothing.
        /// </summary>
        private void AddPhotoClicked(object sender, EventArgs e)
        {
            if (App.Singleton.Version >= 5)
            {
                HelperMethods.DisplayOptions(LanguageStrings.ESS_TakeAPhoto, LanguageStrings.All_Cancel, (option) =>
                {
                    if (option == LanguageStrings.ESS_FromGallery)
                        FromGalleryClicked();

                    if (option == LanguageStrings.ESS_TakeAPhoto)
                        TakePictureClicked();

                    if (option == LanguageStrings.DiscussionBoards_UploadVideo)
                        UploadVideoClicked();

                    if (option == LanguageStrings.DiscussionBoards_RecordVideo)
                        RecordVideoClicked();

                }, LanguageStrings.ESS_FromGallery, LanguageStrings.ESS_TakeAPhoto, LanguageStrings.DiscussionBoards_UploadVideo, LanguageStrings.DiscussionBoards_RecordVideo);
            }
            else
            {
                HelperMethods.DisplayOptions(LanguageStrings.ESS_TakeAPhoto, LanguageStrings.All_Cancel, (option) =>
                {
                    if (option == LanguageStrings.ESS_FromGallery)
                        FromGalleryClicked();

                    if (option == LanguageStrings.ESS_TakeAPhoto)
                        TakePictureClicked();

                }, LanguageStrings.ESS_FromGallery, LanguageStrings.ESS_TakeAPhoto);
            }
        }

        /// <summary>
        /// Checks camera permission, shows the rationale when the platform asks for it, and
        /// requests permission; a refusal returns quietly. It then takes a photo without metadata,
        /// stores its rotated bytes as base64 and shows a preview that can be tapped to edit.
        /// </summary>
        private async void TakePictureClicked()
        {
            PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Camera>())
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);

                permissionStatus = await Permissions.RequestAsync<Permissions.Camera>();

                if (permissionStatus != PermissionStatus.Granted)
                {
                    return;
                }
            }

            Plugin.Media.Abstractions.StoreCameraMediaOptions options = new Plugin.Media.Abstractions.StoreCameraMediaOptions()
            {
                SaveMetaData = false,
            };

            if (CrossMedia.Current.IsTakePhotoSupported && CrossMedia.Current.IsCameraAvailable)
            {
                var photo = await CrossMedia.Current.TakePhotoAsync(options);

                if (photo != null)
                {
                    // Removes earlier tap handlers, so that tapping the preview opens only the
                    // editor for this photo.
                    PostPhotoElement.GestureRecognizers.Clear();

                    HelperMethods.ShowBusyIndicator();

                    postFileName = Path.GetFileName(photo.Path);

                    // The rotated stream is what gets encoded, so the base64 that SavePost embeds
                    // is already upright.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        photo.GetStreamWithImageRotatedForExternalStorage().CopyTo(memoryStream);

                        postFileBase64 = Convert.ToBase64String(memoryStream.ToArray());
                    }

                    // Tapping the preview opens ImageEditorPage modally on the rotated original
                    // photo. Saving replaces postFileBase64 and the preview with the edited image
                    // and closes the modal. Each new edit starts again from the original photo,
                    // not from the last edit.
                    TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += async (o, s) =>
                    {
                        Controls.ImageEditorPage imageEditorPage = new Controls.ImageEditorPage
                        {
                            ImageStream = () => { return photo.GetStreamWithImageRotatedForExternalStorage(); },
                            SaveClicked = async (stream) =>
                            {
                                postFileBase64 = null;

                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    stream.CopyTo(memoryStream);
                                    postFileBase64 = Convert.ToBase64String(memoryStream.ToArray());
                                }

                                this.PostPhotoElement.Source = ImageSource.FromStream(() => { return new MemoryStream(Convert.FromBase64String(postFileBase64)); });

                                await Application.Current.MainPage.Navigation.PopModalAsync();
                            },
                        };
                        await Application.Current.MainPage.Navigation.PushModalAsync(imageEditorPage);

                    };
                    PostPhotoElement.GestureRecognizers.Add(tapGestureRecognizer);

                    this.PostPhotoElement.Source = ImageSource.FromStream(() => { return photo.GetStream(); });

                    this.PostPhotoElement.IsVisible = true;

                }

                // Also runs when the user cancels the camera and no photo comes back.
                HelperMethods.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Same flow as TakePictureClicked, but with Photos permission and the gallery picker. Here
        /// the busy indicator is shown and hidden only when a photo was picked.
        /// </summary>
        private async void FromGalleryClicked()
        {
            PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Photos>())
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);

                permissionStatus = await Permissions.RequestAsync<Permissions.Photos>();

                if (permissionStatus != PermissionStatus.Granted)
                {
                    return;
                }
            }

            Plugin.Media.Abstractions.PickMediaOptions options = new Plugin.Media.Abstractions.PickMediaOptions();

            if (CrossMedia.Current.IsPickPhotoSupported)
            {
                var photo = await CrossMedia.Current.PickPhotoAsync(options);

                if (photo != null)
                {
                    PostPhotoElement.GestureRecognizers.Clear();

                    HelperMethods.ShowBusyIndicator();

                    postFileName = Path.GetFileName(photo.Path);

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        photo.GetStreamWithImageRotatedForExternalStorage().CopyTo(memoryStream);

                        postFileBase64 = Convert.ToBase64String(memoryStream.ToArray());
                    }

                    TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += async (o, s) =>
                    {
                        Controls.ImageEditorPage imageEditorPage = new Controls.ImageEditorPage
                        {
                            ImageStream = () => { return photo.GetStreamWithImageRotatedForExternalStorage(); },
                            SaveClicked = async (stream) =>
                            {
                                postFileBase64 = null;

                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    stream.CopyTo(memoryStream);
                                    postFileBase64 = Convert.ToBase64String(memoryStream.ToArray());
                                }

                                this.PostPhotoElement.Source = ImageSource.FromStream(() => { return new MemoryStream(Convert.FromBase64String(postFileBase64)); });

                                await Application.Current.MainPage.Navigation.PopModalAsync();
                            },
                        };
                        await Application.Current.MainPage.Navigation.PushModalAsync(imageEditorPage);
                    };
                    PostPhotoElement.GestureRecognizers.Add(tapGestureRecognizer);

                    this.PostPhotoElement.Source = ImageSource.FromStream(() => { return photo.GetStream(); });

                    this.PostPhotoElement.IsVisible = true;

                    HelperMethods.HideBusyIndicator();
                }
            }
        }

        /// <summary>
        /// Needs Photos permission, and shows an alert if it is refused. It then picks a video and
        /// rejects it if it is over the size limit. Megabytes are counted with integer division, so
        /// 11,000,000 bytes gives 11,000,000 / 1024 = 10742, then / 1024 = 10; with a limit of 10
        /// that file is accepted.
        /// </summary>
        private async void UploadVideoClicked()
        {
            PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<Permissions.Photos>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Photos>())
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);

                permissionStatus = await Permissions.RequestAsync<Permissions.Photos>();

                if (permissionStatus != PermissionStatus.Granted)
                {
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);
                    return;
                }
            }

            if (CrossMedia.Current.IsPickVideoSupported)
            {
                video = await CrossMedia.Current.PickVideoAsync();

                if (video != null)
                {
                    using (var stream = video.GetStream())
                    {
                        if (stream.Length / 1024 / 1024 > App.Singleton.SystemOptions.VideoUploadMaxSizeMB)
                        {
                            HelperMethods.DisplayAlert("", string.Format(LanguageStrings.DiscussionBoards_VideoSizeExceedsMax, App.Singleton.SystemOptions.VideoUploadMaxSizeMB), null);

                            // The over-size video is dropped from the field before the method
                            // returns here, and the busy indicator is not shown on this path.
                            video = null;
                            return;
                        }
                    }

                    PostPhotoElement.GestureRecognizers.Clear();

                    HelperMethods.ShowBusyIndicator();

                    // The picked file's own path is used both for the name and for the preview
                    // player.
                    postFileName = Path.GetFileName(video.Path);

                    ShowMediaElement(new Uri(video.Path));
                }

                // Also runs when picking was cancelled and no video came back.
                HelperMethods.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Needs camera and then microphone permission, checked in that order, and stops at the
        /// first refusal. The same size rule as for uploaded videos applies to the recording.
        /// </summary>
        private async void RecordVideoClicked()
        {
            PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Camera>())
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);

                permissionStatus = await Permissions.RequestAsync<Permissions.Camera>();

                if (permissionStatus != PermissionStatus.Granted)
                {
                    return;
                }
            }

            permissionStatus = await Permissions.CheckStatusAsync<Permissions.Microphone>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Microphone>())
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);

                permissionStatus = await Permissions.RequestAsync<Permissions.Microphone>();

                if (permissionStatus != PermissionStatus.Granted)
                {
                    return;
                }
            }

            // The recording is named with a fixed prefix and the local time down to the second.
            Plugin.Media.Abstractions.StoreVideoOptions options = new Plugin.Media.Abstractions.StoreVideoOptions()
            {
                Name = $"FenbeRo_{DateTime.Now:yyyyMMdd_HHmmss}",
            };

            if (CrossMedia.Current.IsTakeVideoSupported && CrossMedia.Current.IsCameraAvailable)
            {
                video = await CrossMedia.Current.TakeVideoAsync(options);

                if (video != null)
                {
                    using (var stream = video.GetStream())
                    {
                        if (stream.Length / 1024 / 1024 > App.Singleton.SystemOptions.VideoUploadMaxSizeMB)
                        {
                            HelperMethods.DisplayAlert("", string.Format(LanguageStrings.DiscussionBoards_VideoSizeExceedsMax, App.Singleton.SystemOptions.VideoUploadMaxSizeMB), null);

                            video = null;
                            return;
                        }
                    }

                    PostPhotoElement.GestureRecognizers.Clear();

                    HelperMethods.ShowBusyIndicator();

                    // The recording is copied through the platform IFileHelper, and the returned
                    // path gives the name and the preview. The video field still refers to the
                    // recording itself, which is what SavePost uploads.
                    string path = DependencyService.Get<Helpers.IFileHelper>().SaveFileToDevice(video.Path, Path.GetFileName(video.Path));

                    postFileName = Path.GetFileName(path);

                    ShowMediaElement(new Uri(path));
                }

                HelperMethods.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Clears the compose area but keeps the edit target; SavePost is what clears editingPost.
        /// </summary>
        private void CancelAddPost(Object sender, EventArgs e)
        {
            ResetAddPost();
        }

        /// <summary>
        /// Closes the page by popping the top modal page from this page's navigation.
        /// </summary>
        private async void CancelClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Acts only while an upload is running. It signals the token passed to UploadVideoAsync
        /// and hides the label; setting the field to null makes a second tap do nothing.
        /// </summary>
        private void CancelVideoUploadClicked(object sender, EventArgs e)
        {
            if (videoUploadCancelationToken != null)
            {
                videoUploadCancelationToken.Cancel();
                videoUploadCancelationToken = null;

                CancelUploadVideoLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// Keeps one player. The first call inserts it at the top of MessagePostFrame; later calls
        /// stop playback and swap the source.
        /// </summary>
        private void ShowMediaElement(Uri source)
        {
            if (postMediaElement == null)
            {
                postMediaElement = new MediaElement
                {
                    HeightRequest = 200,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    AutoPlay = false,
                    ShowsPlaybackControls = true,
                    Source = source
                };

                MessagePostFrame.Children.Insert(0, postMediaElement);
            }
            else
            {
                postMediaElement.Stop();

                postMediaElement.Source = source;
            }
        }

        /// <summary>
        /// Removes the player and forgets it, so the next ShowMediaElement builds and inserts a new
        /// one.
        /// </summary>
        private void RemovePostMediaElement()
        {
            if (postMediaElement != null)
            {
                MessagePostFrame.Children.Remove(postMediaElement);
                postMediaElement = null;
            }
        }

        /// <summary>
        /// Shows or hides the whole compose area each time it is clicked.
        /// </summary>
        private void AddPostButtonClicked(Object sender, EventArgs e)
        {
            PostWrapper.IsVisible = !PostWrapper.IsVisible;
        }

        /// <summary>
        /// Asks for the video status every 10 seconds until the server reports it available, then
        /// calls Refresh once and stops; a null status ends polling with no reload. For example, a
        /// video that becomes ready at 25 seconds is found on the fourth request, at about 30
        /// seconds. If a Refresh is already running at that moment, its guard drops this call.
        /// </summary>
        public async void IsVideoReadyAsync(string uuId)
        {
            try
            {
                bool keepRefreshing = true;

                while (keepRefreshing)
                {
                    DiscussionBoardVideoStatus videoStatus = await DiscussionBoardManagerProxy.GetDiscussionBoardPostVideoStatus(uuId);

                    if (videoStatus == null)
                        break;

                    if (videoStatus.Available)
                    {
                        keepRefreshing = false;

                        Refresh();
                    }
                    else
                    {
                        // 10,000 milliseconds, which is 10 seconds between status requests.
                        await Task.Delay(10000);
                    }
                }
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }
        #endregion
    }
}

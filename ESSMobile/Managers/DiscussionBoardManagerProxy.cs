/*
 * Wraps calls to the discussion board service. Every method serializes its arguments into one
 * anonymous object with Json.NET and posts that JSON string, as the sole array element, through
 * ServiceManager.PostAsync with Service.DiscussionBoards and a remote method name. Methods that
 * return data pass a type argument to PostAsync. Save and delete methods use the non-generic form
 * and read nothing back. Most methods take the session as a parameter, which hides the static
 * session property of the same name. Only the video status lookup relies on that property, which
 * reads the current employee's session from the app singleton at call time.
 */
using Newtonsoft.Json;
using DORLALIA.Services.Foundation;
using DORLALIA.Services.Foundation.DiscussionBoards;
using Fenbero.services.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Holds no instance state; the only shared member is the session property, which is read fresh
    /// on each access.
    /// </summary>
    public static class DiscussionBoardManagerProxy
    {
        /// <summary>
        /// Reads App.Singleton.Employee.Session on every access with no caching, so it reflects
        /// whichever employee is current at the moment of the call. Accessing it throws
        /// NullReferenceException if App.Singleton or Employee is null. Inside methods with a
        /// Session parameter named session, that parameter hides this property.
        /// </summary>
        public static Session session { get { return App.Singleton.Employee.Session; } }

        /// <summary>
        /// userID and employeeID are nullable. Json.NET writes an unset value as JSON null by
        /// default rather than dropping the key, so the service always sees all six keys.
        /// </summary>
        public static async Task<List<DiscussionBoardLocationType>> GetDiscussionBoardsHierarchy(Session session, string storeIDs, int? userID, bool onlyMyBoards, string culture, int? employeeID)
        {

            // culture is a plain string passed through unchanged; the proxy does no culture
            // lookup.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeIDs = storeIDs, userID = userID, onlyMyBoards = onlyMyBoards, culture = culture, employeeID = employeeID });

            return await ServiceManager.PostAsync<List<DiscussionBoardLocationType>>(Service.DiscussionBoards, "GetDiscussionBoardsHierarchy", new string[] { strParams });
        }
        
        public static async Task<DiscussionBoard> GetDiscussionBoard(Session session, int discussionBoardID, string culture, int? userID, int? storeID, int? locationID, int? employeeID)
        {
            // storeID and locationID go out as JSON null when the caller has no value for them.
            string strSession = JsonConvert.SerializeObject(new { session = session, discussionBoardID = discussionBoardID, culture = culture, userID = userID, storeID = storeID, locationID = locationID });

            return await ServiceManager.PostAsync<DiscussionBoard>(Service.DiscussionBoards, "GetDiscussionBoard", new string[] { strSession });
        }
        
        /// <summary>
        /// The board arrives as a string and is sent under the key boardXML. The proxy neither
        /// builds nor checks its content, and no reply is read.
        /// </summary>
        public static async Task SaveDiscussionBoard(Session session, string discussionBoard, int userID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, boardXML = discussionBoard, userID = userID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoard", new string[] { strParams });
        }
        
        public static async Task<List<DiscussionBoardDocument>> GetAvailableDiscussionBoardDocuments(Session session, string storeIDs, int userID)
        {
            // userID here is a non-nullable int, unlike most methods in this class, so a number is
            // always sent.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeIDs = storeIDs, userID = userID });

            return await ServiceManager.PostAsync<List<DiscussionBoardDocument>>(Service.DiscussionBoards, "GetAvailableDiscussionBoardDocuments", new string[] { strParams });
        }

        public static async Task<DiscussionBoard> GetDiscussionBoardForEdit(Session session, int discussionBoardID, string culture)
        {
            // Sends only the board ID and culture; the reply is a full DiscussionBoard, the same
            // type GetDiscussionBoard returns.
            string strParams = JsonConvert.SerializeObject(new { session = session, discussionBoardID = discussionBoardID, culture = culture });

            return await ServiceManager.PostAsync<DiscussionBoard>(Service.DiscussionBoards, "GetDiscussionBoardForEdit", new string[] { strParams });
        }
        
        /// <summary>
        /// Posts an edited or new post without reading a reply. imageBase64 travels inline inside
        /// the JSON string, so the request grows with the image. surveyAnswers is written as a JSON
        /// array, or null when not given.
        /// </summary>
        public static async Task SaveEditedPost(Session session, int discussionBoardID, int discussionBoardPostID, int postType, string content, int? fileID, string imageBase64, string fileName, string date, int? userID, string[] surveyAnswers, int? celebratedUserID, int? storeID, int? locationID, int? employeeID)
        {
            string strParams = JsonConvert.SerializeObject(new
            {
                session = session,
                discussionBoardID = discussionBoardID,
                discussionBoardPostID = discussionBoardPostID,
                postType = postType,
                content = content,
                fileID = fileID,
                imageBase64 = imageBase64,
                fileName = fileName,
                date = date,
                userID = userID,
                surveyAnswers = surveyAnswers,
                celebratedUserID = celebratedUserID,
                storeID = storeID,
                locationID = locationID,
                employeeID = employeeID
            });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveEditedPost", new string[] { strParams });
        }

        /// <summary>
        /// This overload is chosen only when the trailing saveVideo bool is passed. It posts to the
        /// same remote name, SaveEditedPost, with one extra key, and reads a string back instead of
        /// returning nothing.
        /// </summary>
        public static async Task<string> SaveEditedPost(Session session, int discussionBoardID, int discussionBoardPostID, int postType, string content, int? fileID, string imageBase64, string fileName, string date, int? userID, string[] surveyAnswers, int? celebratedUserID, int? storeID, int? locationID, int? employeeID, bool saveVideo)
        {
            string strParams = JsonConvert.SerializeObject(new
            {
                session = session,
                discussionBoardID = discussionBoardID,
                discussionBoardPostID = discussionBoardPostID,
                postType = postType,
                content = content,
                fileID = fileID,
                imageBase64 = imageBase64,
                fileName = fileName,
                date = date,
                userID = userID,
                surveyAnswers = surveyAnswers,
                celebratedUserID = celebratedUserID,
                storeID = storeID,
                locationID = locationID,
                employeeID = employeeID,
                saveVideo = saveVideo
            });

            return await ServiceManager.PostAsync<string>(Service.DiscussionBoards, "SaveEditedPost", new string[] { strParams });
        }
        
        /// <summary>
        /// The trailing parameters default to null, so a first page can be requested with only
        /// board and location arguments. Later pages pass lastPostID, postCount and
        /// lastPostDateTime.
        /// </summary>
        public static async Task<List<DiscussionBoardPost>> GetDiscussionBoardPosts(Session session, int discussionBoardID, int? userID, int? storeID, int? locationID, int? lastPostID = null,  int? postCount = null, int? employeeID = null, System.DateTime? lastPostDateTime = null)
        {
            string strParams = JsonConvert.SerializeObject(new
            {
                session = session,
                discussionBoardID = discussionBoardID,
                userID = userID,
                storeID = storeID,
                locationID = locationID,
                lastPostID = lastPostID,
                postCount = postCount,
                employeeID = employeeID,
                lastPostDateTimeString = lastPostDateTime == null ? null : lastPostDateTime.Value.ToDateString()
            });

            return await ServiceManager.PostAsync<List<DiscussionBoardPost>>(Service.DiscussionBoards, "GetDiscussionBoardPosts", new string[] { strParams });
        }
        
        public static async Task SaveDiscussionBoardPostSurveyAnswer(Session session, int answerID, int? userID, int? employeeID)
        {
            // The answerID argument is sent under the key postAnswerID, so the parameter name and
            // the JSON key differ.
            string strParams = JsonConvert.SerializeObject(new { session = session, postAnswerID = answerID, userID = userID, employeeID = employeeID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardPostSurveyAnswer", new string[] { strParams });
        }
        
        public static async Task SaveDiscussionBoardPostInteractions(Session session, int postID, int? userID, byte? interactionType, int? employeeID)
        {
            // interactionType is a nullable byte, written as a small JSON number, or as null when
            // not given.
            string strParams = JsonConvert.SerializeObject(new { session = session, postID = postID, userID = userID, interactionType = interactionType, employeeID = employeeID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardPostInteractions", new string[] { strParams });
        }
        
        public static async Task SaveDiscussionBoardReply(Session session, int discussionBoardReplyID, int discussionBoardPostID, string content, int? userID, int? pictureID, int? employeeID)
        {
            // pictureID and employeeID are nullable, so a text-only reply sends pictureID as null
            // rather than leaving it out.
            string strParams = JsonConvert.SerializeObject(new
            {
                session = session,
                discussionBoardReplyID = discussionBoardReplyID,
                discussionBoardPostID = discussionBoardPostID,
                content = content,
                userID = userID,
                pictureID = pictureID,
                employeeID = employeeID
            });
            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardReply", new string[] { strParams });
        }
        
        public static async Task SaveDiscussionBoardReplyInteractions(Session session, int replyID, int? userID, byte? interactionType, int? employeeID)
        {
            // Mirrors SaveDiscussionBoardPostInteractions, but keys the payload on replyID instead
            // of postID.
            string strParams = JsonConvert.SerializeObject(new{ session = session,replyID = replyID,userID = userID,interactionType = interactionType, employeeID= employeeID});

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardReplyInteractions", new string[] { strParams });
        }

        public static async Task DeleteDiscussionBoard(Session session, int discussionBoardID)
        {
            // Only the board ID is sent; whatever the delete affects is decided remotely, and no
            // result is read.
            string strSession = JsonConvert.SerializeObject(new { session = session, discussionBoardID = discussionBoardID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "DeleteDiscussionBoard", new string[] { strSession });
        }
        
        public static async Task<List<DiscussionBoardReply>> GetDiscussionBoardReplies(Session session, int? userID, int discussionBoardPostID, int? employeeID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, userID = userID, discussionBoardPostID = discussionBoardPostID, employeeID= employeeID });

            // The reply list is held in a local only to be returned; nothing is filtered or
            // changed here.
            var result = await ServiceManager.PostAsync<List<DiscussionBoardReply>>(Service.DiscussionBoards, "GetDiscussionBoardReplies", new string[] { strParams });

            return result;
        }
        
        public static async Task<List<DiscussionBoard>> SearchDiscussionBoards(Session session, int userID, int? locationID, int? storeID, bool allBoards, string search)
        {
            // allBoards and search are sent as given. The proxy does not trim search or treat an
            // empty string specially.
            string strParams = JsonConvert.SerializeObject(new
            {
                session = session,
                userID = userID,
                locationID = locationID,
                storeID = storeID,
                allBoards = allBoards,
                search = search
            });

            return await ServiceManager.PostAsync<List<DiscussionBoard>>(Service.DiscussionBoards, "SearchDiscussionBoards", new string[] { strParams });
        }

        /// <summary>
        /// uuid defaults to null, so callers that delete a post without an associated uuid can omit
        /// it, and the key is still sent with a null value.
        /// </summary>
        public static async Task DeleteDiscussionBoardPost(Session session, int discussionBoardPostID, string uuid = null)
        {
            string strSession = JsonConvert.SerializeObject(new 
            { 
                session = session,
                discussionBoardPostID = discussionBoardPostID,
                uuid = uuid
            });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "DeleteDiscussionBoardPost", new string[] { strSession });
        }

        public static async Task DeleteDiscussionBoardReply(Session session, int discussionBoardReplyID)
        {
            // Takes only the reply ID, like DeleteDiscussionBoardPost without its optional uuid.
            string strSession = JsonConvert.SerializeObject(new { session = session, discussionBoardReplyID = discussionBoardReplyID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "DeleteDiscussionBoardReply", new string[] { strSession });
        }

        public static async Task SaveDiscussionBoardPostPinned(Session session, int postID, bool isPinned)
        {
            // isPinned is sent as a JSON boolean, so the same call both pins and unpins a post.
            string strSession = JsonConvert.SerializeObject(new { session = session, postID = postID, isPinned = isPinned });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardPostPinned", new string[] { strSession });
        }

        #region Report and Likes
        
        /// <summary>
        /// Returns the users who interacted with a post; the reply variant further down has the
        /// same shape keyed on replyID.
        /// </summary>
        public static async Task<List<UserInteractionListItem>> GetDiscussionBoardUserListForPostInteractions(Session session, int postID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, postID = postID  });

            return await ServiceManager.PostAsync<List<UserInteractionListItem>>(Service.DiscussionBoards, "GetDiscussionBoardUserListForPostInteractions", new string[] { strParams });
        }

        /// <summary>
        /// Sends only the post ID; the caller's identity travels inside the session object.
        /// </summary>
        public static async Task SaveDiscussionBoardPostReported(Session session, int postID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, postID = postID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardPostReported", new string[] { strParams });
        }

        /// <summary>
        /// Same payload shape as the post report call, with replyID in place of postID.
        /// </summary>
        public static async Task SaveDiscussionBoardReplyReported(Session session, int replyID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, replyID = replyID });

            await ServiceManager.PostAsync(Service.DiscussionBoards, "SaveDiscussionBoardReplyReported", new string[] { strParams });
        }
        public static async Task<List<UserInteractionListItem>> GetDiscussionBoardUserListForReplyInteractions(Session session, int replyID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, replyID = replyID  });

            return await ServiceManager.PostAsync<List<UserInteractionListItem>>(Service.DiscussionBoards, "GetDiscussionBoardUserListForReplyInteractions", new string[] { strParams });
        }
        #endregion

        #region VideoURL

        /// <summary>
        /// Takes no Session parameter, so session below resolves to the static property, meaning
        /// the current employee's session at the moment of the call.
        /// </summary>
        public static async Task<DiscussionBoardVideoStatus> GetDiscussionBoardPostVideoStatus(string uuId)
        {
            // The uuId argument is written under the lowercase key uuid, matching the key
            // DeleteDiscussionBoardPost uses.
            string strSession = JsonConvert.SerializeObject(new { session = session, uuid = uuId });

            return await ServiceManager.PostAsync<DiscussionBoardVideoStatus>(Service.DiscussionBoards, "GetDiscussionBoardPostVideoStatus", new string[] { strSession });
        }
        #endregion
    }
}

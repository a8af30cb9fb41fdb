// Phone stand-in (plays the phone platform for the app's shared code): the phone itself. It sets up
// the platform, starts the app, plays the renderers' part (pages appear and disappear, dialogs
// show), prints the page shown as text and carries out the user's typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>
    /// A user's command that cannot be carried out on the screen shown.
    /// </summary>
    public class PhoneException : Exception
    {
        public PhoneException(string message) : base(message) { }
    }

    public partial class Phone
    {
        readonly MainLoop loop = new MainLoop();
        readonly List<object> dialogs = new List<object>();
        readonly ConditionalWeakTable<Element, object> realized = new ConditionalWeakTable<Element, object>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static Phone current;
        string lastScreen;

        public Phone()
        {
            DataFolder = Path.GetFullPath(Environment.GetEnvironmentVariable("ESS_PHONE_DATA") ?? "phone-data");
            ServerUrl = Environment.GetEnvironmentVariable("ESS_SERVER_URL");
            Files = new FileHelper(Environment.GetEnvironmentVariable("ESS_DEVICE_FILES") ?? "device-files", AssetFolder);
        }

        /// <summary>
        /// Application.Properties and the app's saved data (the app's home folder).
        /// </summary>
        public string DataFolder { get; set; }

        public string ServerUrl { get; }

        public string AssetFolder { get; } = Environment.GetEnvironmentVariable("ESS_ASSETS") ?? Path.Combine(AppContext.BaseDirectory, "Assets");

        public Application App { get; private set; }

        public MainLoop Loop => loop;

        public bool Quit { get; private set; }

        public UserAnswer Camera { get; } = new UserAnswer();

        public UserAnswer Gallery { get; } = new UserAnswer();

        public NotificationHelper Notifications { get; } = new NotificationHelper();

        public FingerprintHelper Fingerprint { get; } = new FingerprintHelper();

        public FileHelper Files { get; }

        #region Start

        /// <summary>
        /// Sets up the platform (what Forms.Init does on a phone), starts the app and returns what
        /// was printed, the first screen included.
        /// </summary>
        public string Start() => Capture(() =>
        {
            current?.Detach();
            current = this;
            var store = new FolderStore(DataFolder);
            // The app's home: its files (SpecialFolder.Personal, LocalApplicationData) go in the data folder.
            foreach (var home in new[] { "HOME", "XDG_DATA_HOME", "XDG_CONFIG_HOME" })
                Environment.SetEnvironmentVariable(home, DataFolder);
            Directory.CreateDirectory(Path.Combine(DataFolder, "Documents"));
            Device.PlatformServices = new HostPlatformServices(loop, store);
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            DependencyService.RegisterSingleton<IDeserializer>(new HostDeserializer(store));
            DependencyService.RegisterSingleton<ESSMobile.Helpers.INotificationHelper>(Notifications);
            DependencyService.RegisterSingleton<ESSMobile.Helpers.IFileHelper>(Files);
            DependencyService.RegisterSingleton<ESSMobile.Interfaces.IFingerprintHelper>(Fingerprint);
            DependencyService.RegisterSingleton<ESSMobile.Interfaces.IQRCodeScanner>(new QRCodeScanner(Camera));
            // Okta's sign-in page: the person signs in there with their user name.
            Okta.Xamarin.OktaContext.Current.SignInPage = () => Application.Current.MainPage.DisplayPromptAsync("Okta", "User name");
            DependencyService.RegisterSingleton<ESSMobile.Interfaces.IAssetHelper>(new AssetHelper(AssetFolder));
            DependencyService.RegisterSingleton<ESSMobile.Interfaces.IIOsHelper>(new IOsHelper());
            Xamarin.Essentials.PhoneStandIn.AppVersion = typeof(ESSMobile.App).Assembly.GetName().Version.ToString(2);
            Xamarin.Essentials.PhoneStandIn.PickPhoto = () => Gallery.Next("[gallery] pick a photo: `photo <path>`, or `photo` to back out");
            Plugin.Media.CrossMedia.Current.Device = (kind, camera) => camera
                ? Camera.Next($"[camera] take a {kind}: `camera <path>`, or `camera` to back out")
                : Gallery.Next($"[gallery] pick a {kind}: `photo <path>`, or `photo` to back out");
            // Alerts, action sheets and prompts are only recorded here, unlike the Android
            // platform, which shows a native dialog for each. Each one stays listed until a
            // command or the back key answers it.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => dialogs.Add(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => dialogs.Add(sheet));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, prompt) => dialogs.Add(prompt));
            Console.WriteLine($"[phone] data {DataFolder}" + (ServerUrl == null ? "" : $", ESS server {ServerUrl}"));
            loop.Post(() =>
            {
                App = new ESSMobile.App();
                Attach(App);
                App.SendStart();
                App.MainPage?.SendAppearing();
            });
            loop.Pump();
            PrintScreenIfChanged();
        });

        void Detach()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
        }

        #endregion

        #region Renderers

        /// <summary>
        /// What the renderers do for the app: mark every element shown as rendered, and send
        /// Appearing/Disappearing as pages come and go.
        /// </summary>
        void Attach(Application app)
        {
            app.DescendantAdded += (sender, e) => Realize(e.Element);
            app.ModalPushing += (sender, e) => { Realize(e.Modal); TopRoot?.SendDisappearing(); };
            app.ModalPushed += (sender, e) => e.Modal.SendAppearing();
            app.ModalPopping += (sender, e) => e.Modal.SendDisappearing();
            app.ModalPopped += (sender, e) => TopRoot?.SendAppearing();
            app.PropertyChanging += (sender, e) => { if (e.PropertyName == nameof(Application.MainPage)) app.MainPage?.SendDisappearing(); };
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != nameof(Application.MainPage) || app.MainPage == null)
                    return;
                // A new main page takes the whole screen: the modals shown go, as on Android.
                while (app.NavigationProxy.ModalStack.Count > 0)
                    app.NavigationProxy.PopModalAsync(false);
                Realize(app.MainPage);
                app.MainPage.SendAppearing();
            };
            Realize(app);
        }

        void Realize(Element root)
        {
            foreach (var element in new[] { root }.Concat(root.Descendants()))
                Enable(element);
        }

        void Enable(Element element)
        {
            if (realized.TryGetValue(element, out _))
                return;
            realized.Add(element, null);
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            // A date picker given focus opens its date dialog, as on Android.
            if (element is DatePicker datePicker)
                datePicker.FocusChangeRequested += (sender, e) => { if (e.Focus) dialogs.Add(datePicker); e.Result = e.Focus; };
            else if (element is ESSMobile.Components.DiscussionBoards.Controls.DiscussionBoardPostsView posts)
                AttachPostsView(posts);
            else if (element is WebView web)
                AttachVideoPlayer(web);
            if (element is NavigationPage navigation)
            {
                navigation.Pushed += (sender, e) =>
                {
                    navigation.Navigation.NavigationStack.Reverse().Skip(1).FirstOrDefault()?.SendDisappearing();
                    e.Page.SendAppearing();
                };
                navigation.Popped += (sender, e) => { e.Page.SendDisappearing(); navigation.CurrentPage?.SendAppearing(); };
                navigation.PoppedToRoot += (sender, e) => navigation.CurrentPage?.SendAppearing();
            }
            if (element is TabbedPage tabs)
            {
                tabs.PropertyChanging += (sender, e) => { if (e.PropertyName == nameof(TabbedPage.CurrentPage)) tabs.CurrentPage?.SendDisappearing(); };
                tabs.CurrentPageChanged += (sender, e) => tabs.CurrentPage?.SendAppearing();
            }
        }

        Page TopRoot => App?.NavigationProxy.ModalStack.LastOrDefault() ?? App?.MainPage;

        /// <summary>
        /// The page on screen: the top modal or the main page, into the current page of each
        /// navigation or tabbed page.
        /// </summary>
        public Page TopPage
        {
            get
            {
                var page = TopRoot;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        /// <summary>
        /// The elements on screen, in screen order: hidden ones left out, list rows and collection
        /// items made from their templates as a platform list would.
        /// </summary>
        IEnumerable<Element> Shown(Element element)
        {
            // Only IsVisible hides an element here. One of zero size or zero opacity, or one
            // scrolled away or covered by another, is still listed as shown.
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                yield break;
            Enable(element);
            yield return element;
            foreach (var child in Children(element))
                foreach (var shown in Shown(child))
                    yield return shown;
        }

        IEnumerable<Element> Children(Element element)
        {
            switch (element)
            {
                case ListView list:
                    return new[] { list.HeaderElement }.Concat(Rows(list).Select(row => (Element)row.Cell)).Append(list.FooterElement).Where(child => child != null);
                case ItemsView items:
                    return ItemViews(items);
                case ViewCell cell:
                    return new[] { cell.View };
                default:
                    return element.LogicalChildren;
            }
        }

        IEnumerable<(Cell Cell, int Group, int Index, bool Header)> Rows(ListView list)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (var i = 0; i < items.Count; i++)
                    yield return (items[i], -1, i, false);
                yield break;
            }
            for (var g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                if (group.HeaderContent != null)
                    yield return (group.HeaderContent, g, -1, true);
                for (var i = 0; i < group.Count; i++)
                    yield return (group[i], g, i, false);
            }
        }

        IEnumerable<View> ItemViews(ItemsView items)
        {
            if (!itemViews.TryGetValue(items, out var views))
            {
                itemViews.Add(items, views = new Dictionary<object, View>());
                // The renderer scrolls a carousel to the item the app asks for.
                if (items is CarouselView scrolled)
                    scrolled.ScrollToRequested += (sender, e) => Turn(scrolled, e.Mode == ScrollToMode.Position ? e.Index : ItemViews(scrolled).ToList().FindIndex(view => Equals(view.BindingContext, e.Item)));
            }
            var source = items.ItemsSource?.Cast<object>().Where(item => item != null).ToList() ?? new List<object>();
            // A carousel with items shows one: the renderer makes it the current item.
            if (items is CarouselView carousel && source.Count > 0 && !source.Contains(carousel.CurrentItem))
                carousel.SetValueFromRenderer(CarouselView.CurrentItemProperty, source[Math.Min(Math.Max(carousel.Position, 0), source.Count - 1)]);
            foreach (var stale in views.Keys.Except(source).ToList())
                views.Remove(stale);
            if (source.Count == 0 && items.EmptyView is View empty)
                return new[] { empty };
            // Every item gets a view up front, whereas a platform list creates views only for the
            // items scrolled into view. So every item counts as shown and can be found and tapped.
            foreach (var item in source.Where(item => !views.ContainsKey(item)))
            {
                var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                var view = template?.CreateContent() as View ?? new Label { Text = item.ToString() };
                view.BindingContext = item;
                view.Parent = items;
                views[item] = view;
            }
            return source.Select(item => views[item]).Distinct();
        }

        #endregion

        #region Screen

        public string Screen() => Run("screen");

        void PrintScreen()
        {
            lastScreen = ScreenText();
            Console.Write(lastScreen);
        }

        void PrintScreenIfChanged()
        {
            var screen = ScreenText();
            if (screen != lastScreen)
                PrintScreen();
        }

        string ScreenText()
        {
            var page = TopPage;
            if (page == null)
                return "== (no page) ==\n";
            var text = new StringBuilder($"== {page.GetType().Name} '{page.Title}'{(page.IsBusy ? " (busy)" : "")} ==\n");
            foreach (var root in new[] { App.MainPage }.Concat(App.NavigationProxy.ModalStack))
            {
                if (root != App.MainPage)
                    text.AppendLine("modal: " + Name(root));
                for (Page container = root; container is IPageContainer<Page> pages; container = pages.CurrentPage)
                {
                    if (container is NavigationPage navigation)
                        text.AppendLine("nav: " + string.Join(" > ", navigation.Navigation.NavigationStack.Select(Name)));
                    if (container is TabbedPage tabs)
                        text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(tab => tab == tabs.CurrentPage ? $"*{Name(tab)}*" : Name(tab))));
                }
            }
            var toolbar = ToolbarItems(page).Select(item => $"[{item.Text}]").ToList();
            if (toolbar.Count > 0)
                text.AppendLine("toolbar: " + string.Join(" ", toolbar));
            Print(page, text, "");
            foreach (var dialog in dialogs)
                text.AppendLine(DescribeDialog(dialog));
            return text.ToString();
        }

        static string Name(Page page) => string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title;

        void Print(Element element, StringBuilder text, string indent)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            Enable(element);
            var line = Describe(element);
            if (line != null)
                text.AppendLine(indent + line);
            var row = 0;
            switch (element)
            {
                case ListView list:
                    Print(list.HeaderElement, text, indent + "  ");
                    foreach (var cell in Rows(list))
                        text.AppendLine(indent + (cell.Header ? "  group: " : $"  row {row++}: ") + Summary(cell.Cell)
                            + (!cell.Header && list.SelectedItem != null && Equals(list.SelectedItem, cell.Cell.BindingContext) ? " (selected)" : ""));
                    Print(list.FooterElement, text, indent + "  ");
                    break;
                case ItemsView items:
                    foreach (var view in ItemViews(items))
                        text.AppendLine(indent + $"  row {row++}: " + Summary(view)
                            + (items is CarouselView carousel ? (carousel.Position == row - 1 ? " (shown)" : "") : items is SelectableItemsView selectable && Equals(selectable.SelectedItem, view.BindingContext) ? " (selected)" : ""));
                    break;
                default:
                    foreach (var child in Children(element))
                        Print(child, text, indent);
                    break;
            }
        }

        string Summary(Element row) => string.Join(" | ", Shown(row).Select(Describe).Where(part => part != null));

        /// <summary>
        /// One element as a line: its type, #x:Name and what the user sees of it; null for the
        /// plain layouts around them.
        /// </summary>
        string Describe(Element element)
        {
            var name = string.IsNullOrEmpty(element.StyleId) ? "" : " #" + element.StyleId;
            var tap = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() ? " (tap)" : "";
            var disabled = element is VisualElement visual && !visual.IsEnabled ? " (disabled)" : "";
            string what;
            switch (element)
            {
                case Label label: what = Quote(TextOf(label)); break;
                case Button button: what = $"[{button.Text}]"; break;
                case Entry entry when entry.IsPassword: what = Quote(new string('*', entry.Text?.Length ?? 0)) + Placeholder(entry); break;
                case InputView input: what = Quote(input.Text) + Placeholder(input); break;
                case Switch toggle: what = toggle.IsToggled ? "on" : "off"; break;
                case CheckBox check: what = check.IsChecked ? "checked" : "unchecked"; break;
                case RadioButton radio: what = $"{Quote(radio.Content?.ToString())} {(radio.IsChecked ? "checked" : "unchecked")}"; break;
                case Picker picker: what = $"{Quote(picker.Title)} = {Quote(picker.SelectedItem == null ? null : picker.ItemDisplayBinding == null ? picker.SelectedItem.ToString() : picker.Items.ElementAtOrDefault(picker.SelectedIndex))} of [{string.Join("|", picker.Items)}]"; break;
                case DatePicker date: what = date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); break;
                case TimePicker time: what = time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture); break;
                case ActivityIndicator activity: what = activity.IsRunning ? "running" : null; if (what == null) return null; break;
                case SkiaSharp.Views.Forms.SKCanvasView canvas: what = canvasText.TryGetValue(canvas, out var painted) ? painted : "(not painted)"; break;
                case WebView web: what = BoardText(web) ?? (web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource html ? $"html ({html.Html?.Length} chars)" : ""); break;
                case ListView _:
                case ItemsView _: what = ""; break;
                case TextCell cell: what = Quote(cell.Text) + (cell.Detail == null ? "" : " " + Quote(cell.Detail)); break;
                case SwitchCell cell: what = Quote(cell.Text) + (cell.On ? " on" : " off"); break;
                case EntryCell cell: what = Quote(cell.Label) + " " + Quote(cell.Text); break;
                case Page _: return null;
                default:
                    var source = element.GetType().GetProperty("Source", typeof(ImageSource))?.GetValue(element) as ImageSource;
                    what = source == null ? null : "src=" + SourceName(source);
                    break;
            }
            if (what == null && tap == "" && (name == "" || element.GetType().Namespace == "Xamarin.Forms"))
                return null;
            return $"{element.GetType().Name}{name} {what}{tap}{disabled}".Replace("  ", " ").TrimEnd();
        }

        static string Quote(string text) => text == null ? "''" : $"'{text.Replace("\r", "").Replace("\n", " / ")}'";

        static string Placeholder(InputView input) => string.IsNullOrEmpty(input.Placeholder) ? "" : $" placeholder={Quote(input.Placeholder)}";

        static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case FontImageSource font: return "glyph " + font.Glyph;
                default: return source.GetType().Name;
            }
        }

        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.Text ?? label.FormattedText?.ToString();
                case Button button: return button.Text;
                case ToolbarItem item: return item.Text;
                case TextCell cell: return cell.Text;
                // An image is named by its file, as the screen shows it.
                default: return element.GetType().GetProperty("Source", typeof(ImageSource))?.GetValue(element) is ImageSource source ? SourceName(source) : null;
            }
        }

        static string DescribeDialog(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments alert: return $"[alert] {Quote(alert.Title)}: {Quote(alert.Message)}" + (alert.Accept == null ? "" : $" [{alert.Accept}]") + $" [{alert.Cancel}]";
                case ActionSheetArguments sheet: return $"[sheet] {Quote(sheet.Title)}: " + string.Join(" ", new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Append(sheet.Cancel).Where(button => button != null).Select(button => $"[{button}]"));
                case PromptArguments prompt: return $"[prompt] {Quote(prompt.Title)}: {Quote(prompt.Message)} placeholder={Quote(prompt.Placeholder)} [{prompt.Accept}] [{prompt.Cancel}]";
                case DatePicker date: return $"[date] {date.Date:yyyy-MM-dd}";
                default: return null;
            }
        }

        IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            for (Element element = page; element is Page shown; element = element.Parent)
                foreach (var item in shown.ToolbarItems)
                    yield return item;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Carries out one typed command (README, "Phone stand-in commands") and returns what was
        /// printed: its own output, then the screen if it changed.
        /// </summary>
        public string Run(string command) => Capture(() =>
        {
            var words = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            var verb = words[0].ToLowerInvariant();
            var rest = words.Length > 1 ? words[1].Trim() : "";
            if (verb == "wait")
            {
                loop.Pump(int.Parse(rest));
                PaintCanvases();
                PrintScreenIfChanged();
                return;
            }
            if (verb == "quit")
            {
                Quit = true;
                return;
            }
            loop.Post(() =>
            {
                try
                {
                    Execute(verb, rest);
                }
                catch (PhoneException ex)
                {
                    Console.WriteLine("? " + ex.Message);
                }
            });
            loop.Pump();
            PaintCanvases();
            if (verb != "screen")
                PrintScreenIfChanged();
        });

        void Execute(string verb, string rest)
        {
            var (first, second) = Split(rest);
            switch (verb)
            {
                case "screen": PrintScreen(); break;
                case "tap": Tap(rest); break;
                case "type": SetText(first, second); break;
                case "enter": Enter(first); break;
                case "pick": Pick(first, second); break;
                case "toggle": Toggle(first); break;
                case "row":
                    if (int.TryParse(first, out var index) && second == "")
                        SelectRow(Shown(TopPage).FirstOrDefault(element => element is ListView || element is ItemsView) ?? throw new PhoneException("no list on screen"), index);
                    else
                        SelectRow(Find(first), int.Parse(second));
                    break;
                case "alert": AnswerAlert(rest); break;
                case "sheet": AnswerSheet(rest); break;
                case "prompt": Answer<PromptArguments>("prompt").SetResult(rest == "" ? null : rest); break;
                case "date": Answer<DatePicker>("date dialog").SetValueFromRenderer(DatePicker.DateProperty, DateTime.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "calendar": Console.Write(DeviceCalendar.List()); break;
                case "back": Back(); break;
                case "tab": Tab(rest); break;
                case "location": SetLocation(rest); break;
                case "scan": Camera.Give(rest == "" ? null : rest); break;
                case "photo": Gallery.Give(rest == "" ? null : Path.GetFullPath(rest)); break;
                case "camera": Camera.Give(rest == "" ? null : Path.GetFullPath(rest)); break;
                case "touch": Fingerprint.Touch(rest == "ok"); break;
                case "fingerprint": Fingerprint.ReaderOn = rest == "on"; break;
                case "notifications":
                    Console.WriteLine($"badge {Notifications.BadgeCount}");
                    foreach (var alarm in Notifications.Alarms)
                        Console.WriteLine($"#{alarm.NotificationID} {alarm.TimeToSend:yyyy-MM-dd HH:mm} {Quote(alarm.Title)} {Quote(alarm.Message)}");
                    break;
                case "sleep": App.SendSleep(); break;
                case "resume": App.SendResume(); break;
                case "board": Board(rest); break;
                case "refresh": PullToRefresh(); break;
                case "draw": if (first.Contains(",")) Draw(rest); else CanvasDrawing.Draw(App, Find(first), second); break;
                default: throw new PhoneException($"unknown command '{verb}' (README, \"Phone stand-in commands\")");
            }
        }

        static (string First, string Second) Split(string text)
        {
            var parts = text.Split(new[] { ' ' }, 2);
            return (parts[0], parts.Length > 1 ? parts[1] : "");
        }

        /// <summary>
        /// The element shown with this x:Name, or at this "list:row:part", else with this text (exact,
        /// then in any case, then without surrounding spaces); an image by its file name, or the
        /// image "src=name" or the n-th such image "src=name#n" (from 0, e.g. one per row); else the
        /// first empty box with this placeholder.
        /// </summary>
        Element Find(string target)
        {
            var shown = Shown(TopPage).ToList();
            var image = target.Split('#');
            return shown.FirstOrDefault(element => element.StyleId == target)
                ?? InRow(shown, target.Split(':'))
                ?? shown.FirstOrDefault(element => TextOf(element) == target)
                ?? shown.FirstOrDefault(element => string.Equals(TextOf(element), target, StringComparison.OrdinalIgnoreCase))
                ?? shown.FirstOrDefault(element => string.Equals(TextOf(element)?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                ?? shown.Where(element => element.GetType().GetProperty("Source", typeof(ImageSource))?.GetValue(element) is ImageSource source && "src=" + SourceName(source) == image[0])
                    .ElementAtOrDefault(image.Length > 1 && int.TryParse(image[1], out var nth) ? nth : 0)
                ?? shown.FirstOrDefault(element => element is InputView input && input.Placeholder == target && string.IsNullOrEmpty(input.Text))
                ?? throw new PhoneException($"nothing called '{target}' on screen");
        }

        /// <summary>
        /// The field typed into keeps the focus until the next tap takes it (Focused, Unfocused).
        /// </summary>
        VisualElement focused;

        void Focus(VisualElement element)
        {
            if (focused == element)
                return;
            focused?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            focused = element;
            element?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>
        /// "list:row:part": the part-th element (from 0) of a list's row, as the screen prints them
        /// after "row i:"; null when the target is not of this form.
        /// </summary>
        Element InRow(List<Element> shown, string[] address)
        {
            if (address.Length != 3 || !int.TryParse(address[1], out var row) || !int.TryParse(address[2], out var part))
                return null;
            var rows = shown.FirstOrDefault(element => element.StyleId == address[0]) switch
            {
                ListView list => Rows(list).Where(cell => !cell.Header).Select(cell => (Element)cell.Cell),
                ItemsView items => ItemViews(items),
                _ => Enumerable.Empty<Element>(),
            };
            return Shown(rows.ElementAtOrDefault(row)).Where(element => Describe(element) != null).ElementAtOrDefault(part);
        }

        void Tap(string target)
        {
            Focus(null);
            var item = ToolbarItems(TopPage).FirstOrDefault(toolbar => toolbar.Text == target || toolbar.StyleId == target);
            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return;
            }
            var span = Shown(TopPage).OfType<Label>().SelectMany(label => label.FormattedText?.Spans.Select(s => (Label: label, Span: s)) ?? Enumerable.Empty<(Label, Span)>())
                .FirstOrDefault(pair => pair.Span.Text == target && pair.Span.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            if (span.Span != null)
            {
                span.Span.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(span.Label);
                return;
            }
            var element = Find(target);
            if (element is VisualElement visual && !visual.IsEnabled)
                throw new PhoneException($"'{target}' is disabled");
            switch (element)
            {
                // Only Clicked is raised here, not the Pressed and Released events that a real tap
                // sends to a Button or ImageButton before it.
                case Button button: button.SendClicked(); return;
                case ImageButton imageButton: imageButton.SendClicked(); return;
                case RadioButton radio: radio.SetValueFromRenderer(RadioButton.IsCheckedProperty, true); return;
            }
            for (var parent = element; parent != null && !(parent is Page); parent = parent.Parent)
            {
                // The first TapGestureRecognizer fires on this single tap, whatever its
                // NumberOfTapsRequired, and no bounds or hit test is made.
                if (parent is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
                {
                    gesture.SendTapped(view);
                    return;
                }
                if (parent.Parent is ListView list && parent is Cell cell)
                {
                    SelectRow(list, Rows(list).Where(row => !row.Header).Select(row => row.Cell).ToList().IndexOf(cell));
                    return;
                }
                if (parent.Parent is ItemsView items)
                {
                    SelectRow(items, ItemViews(items).ToList().IndexOf((View)parent));
                    return;
                }
            }
            throw new PhoneException($"'{target}' does nothing when tapped");
        }

        void SetText(string name, string text)
        {
            if (!(Find(name) is InputView input))
                throw new PhoneException($"'{name}' takes no typing");
            Focus(input);
            // The whole text arrives as one change, unlike a keyboard, which changes Text once per
            // key. A MaxLength that the Android renderer would enforce while typing is not
            // applied.
            input.SetValueFromRenderer(InputView.TextProperty, text);
        }

        void Enter(string name)
        {
            switch (Find(name))
            {
                case Entry entry: entry.SendCompleted(); break;
                case Editor editor: editor.SendCompleted(); break;
                case SearchBar search: ((ISearchBarController)search).OnSearchButtonPressed(); break;
                default: throw new PhoneException($"'{name}' has no return key");
            }
        }

        void Pick(string name, string choice)
        {
            switch (name == "date" ? Answer<DatePicker>("date dialog") : Find(name))
            {
                case Picker picker:
                    var index = int.TryParse(choice, out var number) ? number : picker.Items.IndexOf(choice);
                    if (index < 0 || index >= picker.Items.Count)
                        throw new PhoneException($"'{name}' has no choice '{choice}'");
                    picker.SetValueFromRenderer(Picker.SelectedIndexProperty, index);
                    break;
                case DatePicker date: InDialog(date, () => date.SetValueFromRenderer(DatePicker.DateProperty, DateTime.Parse(choice, CultureInfo.InvariantCulture))); break;
                case TimePicker time: InDialog(time, () => time.SetValueFromRenderer(TimePicker.TimeProperty, TimeSpan.Parse(choice, CultureInfo.InvariantCulture))); break;
                default: throw new PhoneException($"'{name}' is not a picker");
            }
        }

        /// <summary>
        /// A date or time picker's dialog: the picker has the focus while it is open, and loses it
        /// (Unfocused) when the choice is made.
        /// </summary>
        static void InDialog(VisualElement picker, Action choose)
        {
            picker.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            choose();
            picker.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        void Toggle(string name)
        {
            switch (Find(name))
            {
                case Switch toggle: toggle.SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled); break;
                case CheckBox check: check.SetValueFromRenderer(CheckBox.IsCheckedProperty, !check.IsChecked); break;
                default: throw new PhoneException($"'{name}' is not a switch");
            }
        }

        /// <summary>
        /// A tap on a list's row: ListView reports the row tapped, a CollectionView selects its
        /// item, a CarouselView turns to it.
        /// </summary>
        void SelectRow(Element target, int index)
        {
            switch (target)
            {
                case ListView list:
                    var rows = Rows(list).Where(row => !row.Header).ToList();
                    if (index < 0 || index >= rows.Count)
                        throw new PhoneException($"no row {index}");
                    if (list.IsGroupingEnabled)
                        list.NotifyRowTapped(rows[index].Group, rows[index].Index, rows[index].Cell);
                    else
                        list.NotifyRowTapped(index, rows[index].Cell);
                    break;
                case ItemsView items:
                    var item = ItemViews(items).ElementAtOrDefault(index)?.BindingContext ?? throw new PhoneException($"no row {index}");
                    if (items is CarouselView carousel)
                        Turn(carousel, index);
                    else if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                        selectable.SetValueFromRenderer(SelectableItemsView.SelectedItemProperty, item);
                    else
                        throw new PhoneException("its rows cannot be selected");
                    break;
                default: throw new PhoneException("not a list");
            }
        }

        /// <summary>
        /// Turns a carousel to the item at index, as a swipe does: its position and current item.
        /// </summary>
        void Turn(CarouselView carousel, int index)
        {
            var item = ItemViews(carousel).ElementAtOrDefault(index)?.BindingContext ?? throw new PhoneException($"no row {index}");
            carousel.SetValueFromRenderer(CarouselView.PositionProperty, index);
            carousel.SetValueFromRenderer(CarouselView.CurrentItemProperty, item);
        }

        T Answer<T>(string kind) where T : class
        {
            var dialog = dialogs.OfType<T>().LastOrDefault() ?? throw new PhoneException($"no {kind} shown");
            dialogs.Remove(dialog);
            return dialog;
        }

        void AnswerAlert(string button)
        {
            var alert = Answer<AlertArguments>("alert");
            alert.SetResult(alert.Accept != null && (button == "accept" || button == alert.Accept));
        }

        void AnswerSheet(string choice)
        {
            var sheet = dialogs.OfType<ActionSheetArguments>().LastOrDefault();
            if (sheet != null && !(sheet.Buttons ?? Enumerable.Empty<string>()).Append(sheet.Cancel).Append(sheet.Destruction).Contains(choice))
                throw new PhoneException($"the sheet has no '{choice}'");
            Answer<ActionSheetArguments>("sheet").SetResult(choice);
        }

        /// <summary>
        /// Android's back key: it closes the top dialog, else the page handles it, else the top
        /// modal closes, else the app goes to the background.
        /// </summary>
        async void Back()
        {
            switch (dialogs.LastOrDefault())
            {
                case AlertArguments _: Answer<AlertArguments>("alert").SetResult(false); return;
                case ActionSheetArguments sheet: Answer<ActionSheetArguments>("sheet").SetResult(sheet.Cancel); return;
                case PromptArguments _: Answer<PromptArguments>("prompt").SetResult(null); return;
                case DatePicker _: Answer<DatePicker>("date dialog"); return;
            }
            if (TopRoot.SendBackButtonPressed())
                return;
            if (App.NavigationProxy.ModalStack.Count > 0)
                await App.MainPage.Navigation.PopModalAsync();
            else
            {
                Console.WriteLine("[phone] back left the app");
                App.SendSleep();
            }
        }

        /// <summary>
        /// Switches the tab shown; a tap on the tab already shown sends "TabClicked", as the Android
        /// tab renderer does.
        /// </summary>
        void Tab(string target)
        {
            TabbedPage tabs = null;
            for (Page page = TopRoot; page is IPageContainer<Page> container; page = container.CurrentPage)
                tabs = page as TabbedPage ?? tabs;
            if (tabs == null)
                throw new PhoneException("no tabs on screen");
            var tab = int.TryParse(target, out var index) ? tabs.Children.ElementAtOrDefault(index) : tabs.Children.FirstOrDefault(child => Name(child) == target);
            if (tab == null)
                throw new PhoneException($"no tab '{target}'");
            if (tab == tabs.CurrentPage)
                MessagingCenter.Send<object>(this, "TabClicked");
            else
                tabs.CurrentPage = tab;
        }

        #endregion

        /// <summary>
        /// Runs an action with the console's output caught, and returns that output.
        /// </summary>
        static string Capture(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}

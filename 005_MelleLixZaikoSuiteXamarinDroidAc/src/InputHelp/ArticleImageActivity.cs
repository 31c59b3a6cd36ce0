/*
 * Shows the article's images in an ImageShowerView that steps through them, or its thumbnail when
 * the article has no images. The article comes from the shared data store. ActivityInit reads the
 * article and schedules SetArticleImageData back onto its Handler's thread. That method loads each
 * bitmap in turn and gives the list and its count to the view. SetControls links the view to
 * CounterLabel, and every change of that label's text decides again which of the Switch and Done
 * buttons are visible. Errors go through ExceptionHandling, which can send the user to logout.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Widget;
using Android.Views;
using Android.Text;
using Android.Content.PM;
using Android.Runtime;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Master;

using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Square.Picasso;
using MelleLix.ZaikoSuite.Xamarin.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.DataModel.Setting;
using Android.Graphics;
using MelleLix.ZaikoSuite.DataModel.Code;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp
{
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArticleImageActivity : AbstractActivity
    {
        /// <summary>
        /// Read from the "Q_Article" data store entry in ActivityInit; the as cast leaves it null
        /// when the entry holds another type.
        /// </summary>
        private Article article;

        private TextView CounterLabel;

        private ImageShowerView ArticleImage1;
        private ImageView BackImageView;
        private ImageView SwitchImageView;
        private ImageView DoneImageView;

        protected override void ActivityInit()
        {
            base.ActivityInit();

            // Created here so its posts run on the looper of the thread that executes
            // ActivityInit; SetArticleImageData is posted through it so its view updates run there
            // rather than on the thread pool thread started by Task.Run.
            Android.OS.Handler dispatcher = new Android.OS.Handler();

            try
            {
                article = Framework.Application.Instance.DataStore["Q_Article"] as Article;
                try
                {
                    Task.Run(() =>
                    {
                        dispatcher.Post(new Java.Lang.Runnable(() =>
                        {
                            SetArticleImageData();
                        }));
                    });
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() =>
                    {
                        ExceptionHandling(ex, true);
                    });
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }

        }
        private async void SetArticleImageData()
        {
            try
            {
            var bitmapList = new List<Bitmap>();
            int count = 0;

            // The thumbnail is only a fallback: it is loaded only when all three image URLs are
            // empty strings and the thumbnail URL is not. With Image1 and Image3 set, the list
            // holds those two bitmaps and count is 2.
            if (article.Image1Url == "" && article.Image2Url == "" && article.Image3Url == "" && article.ThumbnailImageUrl != "")
            {
                // The encoded URL properties are what GetArticleImage receives; the plain URL
                // properties only decide whether to load.
                var thumbnailBitmap = await GetArticleImage(article.ThumbnailImageUrlEncording);
                bitmapList.Add(thumbnailBitmap);
                count++;
            }
            if (article.Image1Url != "")
            {
                var image1Bitmap = await GetArticleImage(article.Image1UrlEncording);
                bitmapList.Add(image1Bitmap);
                count++;
            }
            if (article.Image2Url != "")
            {
                var image2Bitmap = await GetArticleImage(article.Image2UrlEncording);
                bitmapList.Add(image2Bitmap);
                count++;
            }
            if (article.Image3Url != "")
            {
                var image3Bitmap = await GetArticleImage(article.Image3UrlEncording);
                bitmapList.Add(image3Bitmap);
                count++;
            }
            // count equals bitmapList.Count here, so mPositionMax is the number of loaded images;
            // Invalidate makes the view redraw with the new list.
            ArticleImage1.setBitmapList(bitmapList);
            ArticleImage1.mPositionMax = count;
            ArticleImage1.Invalidate();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.InputHelp_ArticleImage);

            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);

            ArticleImage1 = FindViewById<ImageShowerView>(Resource.Id.articleImage1);
            ArticleImage1.Top = 300;
            // Giving the label to the view is what ties it to CounterLabel_AfterTextChanged, which
            // reads the view's position each time the label text changes.
            ArticleImage1.counterTextView = CounterLabel;

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            DoneImageView = FindViewById<ImageView>(Resource.Id.DoneImageView);

            SetEventHandler();
        }

        private void SetEventHandler()
        {
            CounterLabel.AfterTextChanged += CounterLabel_AfterTextChanged;
            BackImageView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            DoneImageView.Click += DoneButton_Clicked;
        }

        /// <summary>
        /// Done is hidden at the first position and Switch at the last. With three images, position
        /// 0 shows only Switch, 2 shows only Done and 1 shows both; with a single image both stay
        /// hidden.
        /// </summary>
        private void CounterLabel_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (ArticleImage1.mBitmapPosition ==0)
            {
                DoneImageView.Visibility = ViewStates.Invisible;
            }
            else
            {
                DoneImageView.Visibility = ViewStates.Visible;
            }

            if (ArticleImage1.mBitmapPosition == ArticleImage1.mPositionMax - 1)
            {
                SwitchImageView.Visibility = ViewStates.Invisible;
            }
            else
            {
                SwitchImageView.Visibility = ViewStates.Visible;
            }
        }

        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            ArticleImage1.ChangeImage(true);

        }
        private void DoneButton_Clicked(object sender, EventArgs e)
        {
            ArticleImage1.ChangeImage(false);
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ArticleImage1.Finish();
            this.Finish();
        }
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";

            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                // When GetErrorMessage supplies no message, the inner exception's message is
                // preferred over the outer one, and anything GetErrorMessage already wrote into
                // errMessage stays after it.
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();

            // A message that ErrInfo maps to a known code is replaced by the text ErrInfo gives
            // for that code.
            ErrInfo.ErrCode err = ErrInfo.Code(errMessage);
            if (err != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(err);
            }

            ShowErrorMessage(title, errMessage, () =>
            {
                // These two texts mark a login conflict with another device, either multiple
                // simultaneous logins or being logged out from another terminal. In that case the
                // page closes and LogoutActivity starts, whatever closePage says.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    var intent = new Android.Content.Intent(this, typeof(LogoutActivity));
                    this.StartActivity(intent);
                }
                else
                {
                    if (closePage) this.Finish();
                }

            });
        }
    }

}

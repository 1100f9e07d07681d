#pragma warning disable 1591

namespace CyleRa.Mobile.Salesforce.Droid {
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			public static int ambientEnabled = 2130771984;
			
			public static int buttonSize = 2130771994;
			
			public static int cameraBearing = 2130771969;
			
			public static int cameraMaxZoomPreference = 2130771986;
			
			public static int cameraMinZoomPreference = 2130771985;
			
			public static int cameraTargetLat = 2130771970;
			
			public static int cameraTargetLng = 2130771971;
			
			public static int cameraTilt = 2130771972;
			
			public static int cameraZoom = 2130771973;
			
			public static int circleCrop = 2130771993;
			
			public static int colorScheme = 2130771995;
			
			public static int font = 2130772004;
			
			public static int fontProviderAuthority = 2130771997;
			
			public static int fontProviderCerts = 2130772000;
			
			public static int fontProviderFetchStrategy = 2130772001;
			
			public static int fontProviderFetchTimeout = 2130772002;
			
			public static int fontProviderPackage = 2130771998;
			
			public static int fontProviderQuery = 2130771999;
			
			public static int fontStyle = 2130772003;
			
			public static int fontWeight = 2130772005;
			
			public static int imageAspectRatio = 2130771992;
			
			public static int imageAspectRatioAdjust = 2130771991;
			
			public static int latLngBoundsNorthEastLatitude = 2130771989;
			
			public static int latLngBoundsNorthEastLongitude = 2130771990;
			
			public static int latLngBoundsSouthWestLatitude = 2130771987;
			
			public static int latLngBoundsSouthWestLongitude = 2130771988;
			
			public static int liteMode = 2130771974;
			
			public static int mapType = 2130771968;
			
			public static int scopeUris = 2130771996;
			
			public static int uiCompass = 2130771975;
			
			public static int uiMapToolbar = 2130771983;
			
			public static int uiRotateGestures = 2130771976;
			
			public static int uiScrollGestures = 2130771977;
			
			public static int uiTiltGestures = 2130771978;
			
			public static int uiZoomControls = 2130771979;
			
			public static int uiZoomGestures = 2130771980;
			
			public static int useViewLifecycle = 2130771981;
			
			public static int zOrderOnTop = 2130771982;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			public static int abc_action_bar_embed_tabs = 2131230720;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public class Color {
			
			public static int common_google_signin_btn_text_dark = 2131099663;
			
			public static int common_google_signin_btn_text_dark_default = 2131099648;
			
			public static int common_google_signin_btn_text_dark_disabled = 2131099649;
			
			public static int common_google_signin_btn_text_dark_focused = 2131099650;
			
			public static int common_google_signin_btn_text_dark_pressed = 2131099651;
			
			public static int common_google_signin_btn_text_light = 2131099664;
			
			public static int common_google_signin_btn_text_light_default = 2131099652;
			
			public static int common_google_signin_btn_text_light_disabled = 2131099653;
			
			public static int common_google_signin_btn_text_light_focused = 2131099654;
			
			public static int common_google_signin_btn_text_light_pressed = 2131099655;
			
			public static int common_google_signin_btn_tint = 2131099665;
			
			public static int notification_action_color_filter = 2131099659;
			
			public static int notification_icon_bg_color = 2131099660;
			
			public static int notification_material_background_media_default_color = 2131099656;
			
			public static int primary_text_default_material_dark = 2131099657;
			
			public static int ripple_material_light = 2131099661;
			
			public static int secondary_text_default_material_dark = 2131099658;
			
			public static int secondary_text_default_material_light = 2131099662;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			public static int compat_button_inset_horizontal_material = 2131296260;
			
			public static int compat_button_inset_vertical_material = 2131296261;
			
			public static int compat_button_padding_horizontal_material = 2131296262;
			
			public static int compat_button_padding_vertical_material = 2131296263;
			
			public static int compat_control_corner_material = 2131296264;
			
			public static int notification_action_icon_size = 2131296265;
			
			public static int notification_action_text_size = 2131296266;
			
			public static int notification_big_circle_margin = 2131296267;
			
			public static int notification_content_margin_start = 2131296257;
			
			public static int notification_large_icon_height = 2131296268;
			
			public static int notification_large_icon_width = 2131296269;
			
			public static int notification_main_column_padding_top = 2131296258;
			
			public static int notification_media_narrow_margin = 2131296259;
			
			public static int notification_right_icon_size = 2131296270;
			
			public static int notification_right_side_padding_top = 2131296256;
			
			public static int notification_small_icon_background_padding = 2131296271;
			
			public static int notification_small_icon_size_as_large = 2131296272;
			
			public static int notification_subtext_size = 2131296273;
			
			public static int notification_top_pad = 2131296274;
			
			public static int notification_top_pad_large_text = 2131296275;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			public static int common_full_open_on_phone = 2130837504;
			
			public static int common_google_signin_btn_icon_dark = 2130837505;
			
			public static int common_google_signin_btn_icon_dark_focused = 2130837506;
			
			public static int common_google_signin_btn_icon_dark_normal = 2130837507;
			
			public static int common_google_signin_btn_icon_dark_normal_background = 2130837508;
			
			public static int common_google_signin_btn_icon_disabled = 2130837509;
			
			public static int common_google_signin_btn_icon_light = 2130837510;
			
			public static int common_google_signin_btn_icon_light_focused = 2130837511;
			
			public static int common_google_signin_btn_icon_light_normal = 2130837512;
			
			public static int common_google_signin_btn_icon_light_normal_background = 2130837513;
			
			public static int common_google_signin_btn_text_dark = 2130837514;
			
			public static int common_google_signin_btn_text_dark_focused = 2130837515;
			
			public static int common_google_signin_btn_text_dark_normal = 2130837516;
			
			public static int common_google_signin_btn_text_dark_normal_background = 2130837517;
			
			public static int common_google_signin_btn_text_disabled = 2130837518;
			
			public static int common_google_signin_btn_text_light = 2130837519;
			
			public static int common_google_signin_btn_text_light_focused = 2130837520;
			
			public static int common_google_signin_btn_text_light_normal = 2130837521;
			
			public static int common_google_signin_btn_text_light_normal_background = 2130837522;
			
			public static int googleg_disabled_color_18 = 2130837523;
			
			public static int googleg_standard_color_18 = 2130837524;
			
			public static int notification_action_background = 2130837525;
			
			public static int notification_bg = 2130837526;
			
			public static int notification_bg_low = 2130837527;
			
			public static int notification_bg_low_normal = 2130837528;
			
			public static int notification_bg_low_pressed = 2130837529;
			
			public static int notification_bg_normal = 2130837530;
			
			public static int notification_bg_normal_pressed = 2130837531;
			
			public static int notification_icon_background = 2130837532;
			
			public static int notification_template_icon_bg = 2130837535;
			
			public static int notification_template_icon_low_bg = 2130837536;
			
			public static int notification_tile_bg = 2130837533;
			
			public static int notify_panel_notification_icon_bg = 2130837534;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			public static int action0 = 2131361818;
			
			public static int action_container = 2131361815;
			
			public static int action_divider = 2131361822;
			
			public static int action_image = 2131361816;
			
			public static int action_text = 2131361817;
			
			public static int actions = 2131361832;
			
			public static int adjust_height = 2131361803;
			
			public static int adjust_width = 2131361804;
			
			public static int async = 2131361811;
			
			public static int auto = 2131361808;
			
			public static int blocking = 2131361812;
			
			public static int cancel_action = 2131361819;
			
			public static int chronometer = 2131361827;
			
			public static int dark = 2131361809;
			
			public static int end_padder = 2131361834;
			
			public static int forever = 2131361813;
			
			public static int hybrid = 2131361798;
			
			public static int icon = 2131361829;
			
			public static int icon_group = 2131361833;
			
			public static int icon_only = 2131361805;
			
			public static int info = 2131361828;
			
			public static int italic = 2131361814;
			
			public static int light = 2131361810;
			
			public static int line1 = 2131361792;
			
			public static int line3 = 2131361793;
			
			public static int media_actions = 2131361821;
			
			public static int none = 2131361799;
			
			public static int normal = 2131361800;
			
			public static int notification_background = 2131361831;
			
			public static int notification_main_column = 2131361824;
			
			public static int notification_main_column_container = 2131361823;
			
			public static int right_icon = 2131361830;
			
			public static int right_side = 2131361825;
			
			public static int satellite = 2131361801;
			
			public static int standard = 2131361806;
			
			public static int status_bar_latest_event_content = 2131361820;
			
			public static int tag_transition_group = 2131361794;
			
			public static int terrain = 2131361802;
			
			public static int text = 2131361795;
			
			public static int text2 = 2131361796;
			
			public static int time = 2131361826;
			
			public static int title = 2131361797;
			
			public static int wide = 2131361807;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			public static int cancel_button_image_alpha = 2131034113;
			
			public static int google_play_services_version = 2131034112;
			
			public static int status_bar_notification_info_maxnum = 2131034114;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			public static int notification_action = 2130903040;
			
			public static int notification_action_tombstone = 2130903041;
			
			public static int notification_media_action = 2130903042;
			
			public static int notification_media_cancel_action = 2130903043;
			
			public static int notification_template_big_media = 2130903044;
			
			public static int notification_template_big_media_custom = 2130903045;
			
			public static int notification_template_big_media_narrow = 2130903046;
			
			public static int notification_template_big_media_narrow_custom = 2130903047;
			
			public static int notification_template_custom_big = 2130903048;
			
			public static int notification_template_icon_group = 2130903049;
			
			public static int notification_template_lines_media = 2130903050;
			
			public static int notification_template_media = 2130903051;
			
			public static int notification_template_media_custom = 2130903052;
			
			public static int notification_template_part_chronometer = 2130903053;
			
			public static int notification_template_part_time = 2130903054;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			public static int common_google_play_services_enable_button = 2130968578;
			
			public static int common_google_play_services_enable_text = 2130968579;
			
			public static int common_google_play_services_enable_title = 2130968580;
			
			public static int common_google_play_services_install_button = 2130968581;
			
			public static int common_google_play_services_install_text = 2130968582;
			
			public static int common_google_play_services_install_title = 2130968583;
			
			public static int common_google_play_services_notification_ticker = 2130968584;
			
			public static int common_google_play_services_unknown_issue = 2130968577;
			
			public static int common_google_play_services_unsupported_text = 2130968585;
			
			public static int common_google_play_services_update_button = 2130968586;
			
			public static int common_google_play_services_update_text = 2130968587;
			
			public static int common_google_play_services_update_title = 2130968588;
			
			public static int common_google_play_services_updating_text = 2130968589;
			
			public static int common_google_play_services_wear_update_text = 2130968590;
			
			public static int common_open_on_phone = 2130968591;
			
			public static int common_signin_button_text = 2130968592;
			
			public static int common_signin_button_text_long = 2130968593;
			
			public static int gcm_fallback_notification_channel_label = 2130968576;
			
			public static int library_name = 2130968596;
			
			public static int mcsdk_default_notification_channel_name = 2130968595;
			
			public static int status_bar_notification_info_overflow = 2130968594;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			public static int TextAppearance_Compat_Notification = 2131165189;
			
			public static int TextAppearance_Compat_Notification_Info = 2131165190;
			
			public static int TextAppearance_Compat_Notification_Info_Media = 2131165184;
			
			public static int TextAppearance_Compat_Notification_Line2 = 2131165195;
			
			public static int TextAppearance_Compat_Notification_Line2_Media = 2131165188;
			
			public static int TextAppearance_Compat_Notification_Media = 2131165185;
			
			public static int TextAppearance_Compat_Notification_Time = 2131165191;
			
			public static int TextAppearance_Compat_Notification_Time_Media = 2131165186;
			
			public static int TextAppearance_Compat_Notification_Title = 2131165192;
			
			public static int TextAppearance_Compat_Notification_Title_Media = 2131165187;
			
			public static int Widget_Compat_NotificationActionContainer = 2131165193;
			
			public static int Widget_Compat_NotificationActionText = 2131165194;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			public static int[] FontFamily = new int[] {
					2130771997,
					2130771998,
					2130771999,
					2130772000,
					2130772001,
					2130772002};
			
			// aapt resource value: 0
			public static int FontFamily_fontProviderAuthority = 0;
			
			public static int FontFamily_fontProviderCerts = 3;
			
			public static int FontFamily_fontProviderFetchStrategy = 4;
			
			public static int FontFamily_fontProviderFetchTimeout = 5;
			
			public static int FontFamily_fontProviderPackage = 1;
			
			public static int FontFamily_fontProviderQuery = 2;
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130772003,
					2130772004,
					2130772005};
			
			// aapt resource value: 0
			public static int FontFamilyFont_android_font = 0;
			
			public static int FontFamilyFont_android_fontStyle = 2;
			
			public static int FontFamilyFont_android_fontWeight = 1;
			
			public static int FontFamilyFont_font = 4;
			
			public static int FontFamilyFont_fontStyle = 3;
			
			public static int FontFamilyFont_fontWeight = 5;
			
			public static int[] LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
			
			public static int LoadingImageView_circleCrop = 2;
			
			public static int LoadingImageView_imageAspectRatio = 1;
			
			public static int LoadingImageView_imageAspectRatioAdjust = 0;
			
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			
			public static int MapAttrs_ambientEnabled = 16;
			
			// aapt resource value: 1
			public static int MapAttrs_cameraBearing = 1;
			
			public static int MapAttrs_cameraMaxZoomPreference = 18;
			
			public static int MapAttrs_cameraMinZoomPreference = 17;
			
			public static int MapAttrs_cameraTargetLat = 2;
			
			public static int MapAttrs_cameraTargetLng = 3;
			
			public static int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public static int MapAttrs_cameraZoom = 5;
			
			public static int MapAttrs_latLngBoundsNorthEastLatitude = 21;
			
			public static int MapAttrs_latLngBoundsNorthEastLongitude = 22;
			
			public static int MapAttrs_latLngBoundsSouthWestLatitude = 19;
			
			public static int MapAttrs_latLngBoundsSouthWestLongitude = 20;
			
			public static int MapAttrs_liteMode = 6;
			
			// aapt resource value: 0
			public static int MapAttrs_mapType = 0;
			
			public static int MapAttrs_uiCompass = 7;
			
			public static int MapAttrs_uiMapToolbar = 15;
			
			public static int MapAttrs_uiRotateGestures = 8;
			
			public static int MapAttrs_uiScrollGestures = 9;
			
			public static int MapAttrs_uiTiltGestures = 10;
			
			public static int MapAttrs_uiZoomControls = 11;
			
			public static int MapAttrs_uiZoomGestures = 12;
			
			public static int MapAttrs_useViewLifecycle = 13;
			
			public static int MapAttrs_zOrderOnTop = 14;
			
			public static int[] SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
			
			public static int SignInButton_buttonSize = 0;
			
			public static int SignInButton_colorScheme = 1;
			
			public static int SignInButton_scopeUris = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}


namespace CyleRa.Mobile.Salesforce.Droid.Providers {
    
    
    public class MarketingCloudSubscriberKeyProvider : CyleRa.Mobile.Salesforce.Providers.IMarketingCloudSubscriberKeyProvider {
        public System.Threading.Tasks.Task<string> GetSubscriberKey() {
            string result = null;
            try {
                Com.Salesforce.Marketingcloud.MarketingCloudSdk instance = Com.Salesforce.Marketingcloud.MarketingCloudSdk.Instance;
                if (((instance != null) 
                            && instance.InitializationStatus.IsUsable)) {
                    result = instance.RegistrationManager.ContactKey;
                }
            }
            catch (System.Exception ex) {
                this.OnException(ex);
            }
            return System.Threading.Tasks.Task.FromResult(result);
        }
        
        public System.Threading.Tasks.Task<bool> SetSubscriberKey(string subscriberKey) {
            bool result = false;
            try {
                Com.Salesforce.Marketingcloud.MarketingCloudSdk instance = Com.Salesforce.Marketingcloud.MarketingCloudSdk.Instance;
                if (((instance != null) 
                            && instance.InitializationStatus.IsUsable)) {
                    Com.Salesforce.Marketingcloud.Registration.IRegistrationManager registrationManager = instance.RegistrationManager;
                    result = registrationManager.Edit().SetContactKey(subscriberKey).Commit();
                }
            }
            catch (System.Exception ex) {
                this.OnException(ex);
            }
            return System.Threading.Tasks.Task.FromResult(result);
        }

        protected virtual void OnException(System.Exception e) {
        }
    }
}

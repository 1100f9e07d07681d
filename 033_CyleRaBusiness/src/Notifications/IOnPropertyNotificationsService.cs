using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Model;
using OnPropertyNotification = CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications.Notification;

namespace CyleRa.Business.Notifications
{
    public interface IOnPropertyNotificationsService
    {
        Task<OnPropertyNotificationViewModel> GetNotificationOnDepartureAsync();
    }
}

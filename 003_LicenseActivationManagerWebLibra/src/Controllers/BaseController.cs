/*
 * Shared controller base with two jobs. Helpers queue notifications in TempData, and others turn
 * FluentResults results into views, JSON form responses or API responses. Each notification
 * becomes script text appended to one TempData entry. So several notifications added in one
 * request all reach the next page that reads TempData.
 */
using FluentResults;
using LicenseActivationManager.Web.Library.Api;
using LicenseActivationManager.Web.Library.Extensions;
using LicenseActivationManager.Web.Library.Notifications;
using Microsoft.AspNetCore.Mvc;

namespace LicenseActivationManager.Web.Library.Controllers;

public class BaseController : Controller
{
	#region Properties
	public string RequestIpAddress => HttpContext.GetRequestIpAddressOrThrow();
	public bool IsRequestAuthenticated => HttpContext.IsRequestAuthenticated();
	#endregion

	#region Methods
	protected void AddSuccessNotification(string title, string body)
	{
		var notificationMessage = NotificationMessage.Success(title, body);

		AddNotification(notificationMessage);
	}

	protected void AddSuccessNotification(string body)
	{
		var notificationMessage = NotificationMessage.Success(body);

		AddNotification(notificationMessage);
	}

	protected void AddWarningNotification(string title, string body)
	{
		var notificationMessage = NotificationMessage.Warning(title, body);

		AddNotification(notificationMessage);
	}

	protected void AddWarningNotification(string body)
	{
		var notificationMessage = NotificationMessage.Warning(body);

		AddNotification(notificationMessage);
	}

	protected void AddErrorNotification(string body)
	{
		var notificationMessage = NotificationMessage.Error(body);

		AddNotification(notificationMessage);
	}

	protected void AddErrorNotification(string title, string body)
	{
		var notificationMessage = NotificationMessage.Error(title, body);

		AddNotification(notificationMessage);
	}

	protected void AddNotification(NotificationMessage notificationMessage)
	{
		// The entry is created the first time only; later calls append to what is already there.
		if (!TempData.ContainsKey("Notifications"))
		{
			TempData.Add("Notifications", string.Empty);
		}

		var notification = notificationMessage.ToJavaScript();

		// The text is concatenated, not replaced. For example, a success and then a warning in one
		// request leave both scripts, in that order.
		TempData["Notifications"] += notification;
	}

	/// <summary>
	/// Drops the value and reuses the non-generic overload, so typed and untyped results behave the
	/// same.
	/// </summary>
	protected IActionResult ActionResult<TResponse, TViewModel>(Result<TResponse> result, TViewModel model, Func<IActionResult> successAction, string? successText = null)
	{
		return ActionResult(result.ToResult(), model, successAction, successText);
	}

	/// <summary>
	/// On success, it queues the optional success text and then returns whatever successAction
	/// builds. On failure, it records the errors through AddErrorResult and re-renders the view
	/// with the submitted model, so the form keeps its input.
	/// </summary>
	protected IActionResult ActionResult<TViewModel>(Result result, TViewModel model, Func<IActionResult> successAction, string? successText = null)
	{
		if (result.IsSuccess)
		{
			if (successText != null)
			{
				AddSuccessNotification(successText);
			}

			return successAction();
		}
		else
		{
			this.AddErrorResult(result.Errors);

			return View(model);
		}
	}

	protected IActionResult JsonActionResult<TResponse>(IResult<TResponse> result)
	{
		// A failed result becomes a 400 whose body is built from its errors. That conversion
		// throws on an empty error list or an unsupported error type.
		if (result.IsFailed)
		{
			return BadRequest(result.Errors.ToFrontendFormResponseError());
		}
		else
		{
			// On success, the result's value becomes the 200 body.
			return Ok(result.Value);
		}
	}

	protected IActionResult JsonActionResult(IResultBase result)
	{
		if (result.IsFailed)
		{
			return BadRequest(result.Errors.ToFrontendFormResponseError());
		}
		else
		{
			return Ok();
		}
	}

	/// <summary>
	/// API endpoints hand the whole status and body mapping to ToApiResponse.
	/// </summary>
	protected IActionResult ApiActionResult<TResponse>(IResult<TResponse> result) => result.ToApiResponse();

	protected IActionResult ApiActionResult(IResultBase result) => result.ToApiResponse();
	#endregion
}

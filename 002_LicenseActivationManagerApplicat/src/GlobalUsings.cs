// Namespaces the Products feature's files use without importing them.
global using FluentResults;
global using FluentValidation;
global using MediatR;
global using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
global using LicenseActivationManager.Application.Common;
global using LicenseActivationManager.Application.Common.Contracts;
global using LicenseActivationManager.Application.Common.Extensions;
global using LicenseActivationManager.Application.Common.Filtering;
global using Microsoft.EntityFrameworkCore;

// Settings pages: each form posts to its own action; the licence page shows the current licence.
$(function () {
    const toLicensePage = () => window.location.assign('/AdminPanel/Settings/UpdateLicense');

    LAM.pageForm('#settings-general-form', '/AdminPanel/Settings/UpdateGeneral');
    LAM.pageForm('#settings-about-us-page-form', '/AdminPanel/Settings/UpdateAboutUsPage');
    LAM.pageForm('#settings-contact-us-page-form', '/AdminPanel/Settings/UpdateContactUsPage');
    LAM.pageForm('#settings-license-activation-form', '/AdminPanel/Settings/LicenseActivation', toLicensePage);
    LAM.pageForm('#settings-license-manual-activation-form', '/AdminPanel/Settings/LicenseManualActivation', toLicensePage);

    const $license = $('#settings-current-license');
    if (!$license.length) {
        return;
    }
    $.getJSON('/AdminPanel/Settings/LoadApplicationLicense').done(license => {
        const set = (name, value) => $license.find(`[data-license="${name}"]`).text(value ?? '');
        set('type', LAM.text(license.isDemo ? 'web.global.demo_license' : 'web.global.licensed_to'));
        set('customer', license.customer && license.customer.name);
        set('activationKey', license.activationKey);
        ['maxLicenses', 'maxCustomers', 'maxProducts', 'maxAccounts'].forEach(x => set(x, license[x]));
        if (license.expirationDateTime) {
            const expiration = new Date(license.expirationDateTime);
            const days = Math.ceil((expiration - new Date()) / 86400000);
            set('expiration', expiration.toLocaleString() + ' - ' + (days > 0
                ? LAM.text('web.admin_panel.settings.license_expires_in_days').replace('{Days}', days)
                : LAM.text('web.admin_panel.settings.license_expired').replace('{LocalExpirationDateTime}', expiration.toLocaleString())));
        }
    });
});

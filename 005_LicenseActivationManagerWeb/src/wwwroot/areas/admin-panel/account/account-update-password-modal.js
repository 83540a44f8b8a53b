// Modal form of AccountController.UpdatePassword.
$(function () {
    LAM.modalForm('#account-update-password-modal', {
        load: '/AdminPanel/Account/UpdatePassword',
        submit: '/AdminPanel/Account/UpdatePassword',
        table: ACCOUNT_TABLE
    });
});

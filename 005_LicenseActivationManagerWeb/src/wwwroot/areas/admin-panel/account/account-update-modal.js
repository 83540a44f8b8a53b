// Modal form of AccountController.Update.
$(function () {
    LAM.modalForm('#account-update-modal', {
        load: '/AdminPanel/Account/Update',
        submit: '/AdminPanel/Account/Update',
        table: ACCOUNT_TABLE
    });
});

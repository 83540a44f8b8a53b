// Modal form of AccountController.Delete.
$(function () {
    LAM.modalForm('#account-delete-modal', {
        load: '/AdminPanel/Account/Delete',
        submit: '/AdminPanel/Account/Delete',
        table: ACCOUNT_TABLE
    });
});

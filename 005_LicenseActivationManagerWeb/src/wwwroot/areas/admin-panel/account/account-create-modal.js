// Modal form of AccountController.Create.
$(function () {
    LAM.modalForm('#account-create-modal', {
        load: '/AdminPanel/Account/Create',
        submit: '/AdminPanel/Account/Create',
        table: ACCOUNT_TABLE
    });
});
